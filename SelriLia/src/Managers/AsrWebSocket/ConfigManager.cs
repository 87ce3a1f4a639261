using System.Collections.Generic;
using System.Linq;
using SelriLia.src.Common;

namespace SelriLia.src.Managers.AsrWebSocket
{
    /// <summary>
    /// 自定义配置：DefineHotWordRes为自定义热词（App.config的DefineHotWordRes，逗号分隔，默认为空）
    /// </summary>
    class ConfigManager
    {
        private static volatile ConfigManager _instance;
        private static readonly object _lockHelper = new object();

        public class ConfigInfo
        {
            public List<string> DefineHotWordRes { get; set; } = new List<string>();
        }

        public ConfigInfo Configs { get; } = new ConfigInfo();

        private ConfigManager()
        {
            string words = SystemConfig.getInstance().getKeyContent("DefineHotWordRes");
            if (!string.IsNullOrEmpty(words))
            {
                Configs.DefineHotWordRes = words.Split(',').Select(w => w.Trim()).Where(w => w.Length > 0).ToList();
            }
        }

        public static ConfigManager GetInstance()
        {
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new ConfigManager();
                    }
                }
            }
            return _instance;
        }
    }
}
