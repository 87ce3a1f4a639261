using System;
using System.Collections.Generic;

namespace SelriLia.Login
{
    /// <summary>
    /// 服务容器：启动时登记（LoginManager、IDataService），各处按类型取用
    /// </summary>
    static class IoContainer
    {
        private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        private static readonly object _lockHelper = new object();

        public static void Register<T>(T service)
        {
            lock (_lockHelper)
            {
                services[typeof(T)] = service;
            }
        }

        public static T Get<T>()
        {
            lock (_lockHelper)
            {
                return services.TryGetValue(typeof(T), out object service) ? (T)service : default(T);
            }
        }
    }
}
