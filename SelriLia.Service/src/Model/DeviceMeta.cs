/*
 * Device number pair; both strings default to empty.
 */
using System;

namespace SelriLia.Service.Model
{
    public class DeviceMeta {
        public String DeviceNum = "";
        public string xyNum = "";
    }
}
