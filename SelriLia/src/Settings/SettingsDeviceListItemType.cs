/*
 * Kinds of rows in a settings device list: a device or a title.
 */
namespace SelriLia.Settings
{
    public enum SettingsDeviceListItemType
    {
        None,
        Device,
        Title
    }
}
