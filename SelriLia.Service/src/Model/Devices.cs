/*
 * Device entry with a DeviceMeta that is never null by default.
 */
using System;

namespace SelriLia.Service.Model
{
    public class Devices
    {
        public DeviceMeta deviceMeta { get; set; } = new DeviceMeta();

        public String name = string.Empty;

        public int type = 0;
    }
}
