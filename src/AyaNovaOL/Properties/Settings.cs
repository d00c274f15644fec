/*
 * Gives typed access to per-user settings. Every property reads and writes the indexer entry with
 * its own name, and when nothing is stored yet, the DefaultSettingValue text is parsed to the
 * property's type. All callers share the one instance from Default, which Synchronized wraps for
 * use across threads. Values set through the properties stay in memory until Save is called on
 * that instance.
 */
namespace AyaNovaOL.Properties
{
    /// <summary>
    /// The user's settings: the e-mail header option, the phone and address mapping (phone slots
    /// hold AYOLPhoneNumberType values, addresses AYOLAddressType values) and the export choices
    /// (RootObjectType and VendorType hold the server's enum values).
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Created once, the first time the class is used.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        /// <summary>
        /// The shared instance that callers use. A separately constructed Settings would hold its
        /// own in-memory copy of the values.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// User-scoped, so each Windows user has a value of their own that can be written at run
        /// time.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("False")]
        public bool IncludeEmailHeader
        {
            // The indexer returns an object, and the cast unboxes it. It holds because both the
            // typed setter and the parsed default store a bool.
            get { return (bool)this["IncludeEmailHeader"]; }
            set { this["IncludeEmailHeader"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("False")]
        public bool FieldsMapped
        {
            get { return (bool)this["FieldsMapped"]; }
            set { this["FieldsMapped"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("False")]
        public bool IgnoreThisIsTheMailingAddress
        {
            get { return (bool)this["IgnoreThisIsTheMailingAddress"]; }
            set { this["IgnoreThisIsTheMailingAddress"] = value; }
        }

        /// <summary>
        /// Kept as a plain int and not range-checked here; what the default 3, and VendorType's
        /// default 0, stand for is set by the server's enum.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("3")]
        public int RootObjectType
        {
            get { return (int)this["RootObjectType"]; }
            set { this["RootObjectType"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("0")]
        public int VendorType
        {
            get { return (int)this["VendorType"]; }
            set { this["VendorType"] = value; }
        }

        /// <summary>
        /// Default 4 is AYOLPhoneNumberType.BusinessTelephoneNumber, counting from Unused at 0. The
        /// five client slots default to 4, 3, 10, 12 and 15, which are BusinessTelephoneNumber,
        /// BusinessFaxNumber, HomeTelephoneNumber, MobileTelephoneNumber and PagerNumber.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("4")]
        public int ClientPhone1
        {
            get { return (int)this["ClientPhone1"]; }
            set { this["ClientPhone1"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("3")]
        public int ClientPhone2
        {
            get { return (int)this["ClientPhone2"]; }
            set { this["ClientPhone2"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("10")]
        public int ClientPhone3
        {
            get { return (int)this["ClientPhone3"]; }
            set { this["ClientPhone3"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("12")]
        public int ClientPhone4
        {
            get { return (int)this["ClientPhone4"]; }
            set { this["ClientPhone4"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("15")]
        public int ClientPhone5
        {
            get { return (int)this["ClientPhone5"]; }
            set { this["ClientPhone5"] = value; }
        }

        /// <summary>
        /// Head offices start with the same five mappings as clients: 4, 3, 10, 12 and 15.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("4")]
        public int HeadOfficePhone1
        {
            get { return (int)this["HeadOfficePhone1"]; }
            set { this["HeadOfficePhone1"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("3")]
        public int HeadOfficePhone2
        {
            get { return (int)this["HeadOfficePhone2"]; }
            set { this["HeadOfficePhone2"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("10")]
        public int HeadOfficePhone3
        {
            get { return (int)this["HeadOfficePhone3"]; }
            set { this["HeadOfficePhone3"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("12")]
        public int HeadOfficePhone4
        {
            get { return (int)this["HeadOfficePhone4"]; }
            set { this["HeadOfficePhone4"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("15")]
        public int HeadOfficePhone5
        {
            get { return (int)this["HeadOfficePhone5"]; }
            set { this["HeadOfficePhone5"] = value; }
        }

        /// <summary>
        /// Vendors repeat those defaults too. Each of the three record kinds has separate settings,
        /// so changing one kind's slot leaves the others as they are.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("4")]
        public int VendorPhone1
        {
            get { return (int)this["VendorPhone1"]; }
            set { this["VendorPhone1"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("3")]
        public int VendorPhone2
        {
            get { return (int)this["VendorPhone2"]; }
            set { this["VendorPhone2"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("10")]
        public int VendorPhone3
        {
            get { return (int)this["VendorPhone3"]; }
            set { this["VendorPhone3"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("12")]
        public int VendorPhone4
        {
            get { return (int)this["VendorPhone4"]; }
            set { this["VendorPhone4"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("15")]
        public int VendorPhone5
        {
            get { return (int)this["VendorPhone5"]; }
            set { this["VendorPhone5"] = value; }
        }

        /// <summary>
        /// Default 1 is AYOLAddressType.Business: Unused is 0, Business 1, Home 2 and Other 3.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("1")]
        public int PhysicalAddressEquals
        {
            get { return (int)this["PhysicalAddressEquals"]; }
            set { this["PhysicalAddressEquals"] = value; }
        }

        /// <summary>
        /// Postal addresses also default to Business, so with both defaults the physical and postal
        /// address map to the same Outlook address.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("1")]
        public int PostalAddressEquals
        {
            get { return (int)this["PostalAddressEquals"]; }
            set { this["PostalAddressEquals"] = value; }
        }

        /// <summary>
        /// The default string parses to Guid.Empty, so Region, Zone and Contract each hold
        /// Guid.Empty until a value is set.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("00000000-0000-0000-0000-000000000000")]
        public System.Guid Region
        {
            get { return (System.Guid)this["Region"]; }
            set { this["Region"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("00000000-0000-0000-0000-000000000000")]
        public System.Guid Zone
        {
            get { return (System.Guid)this["Zone"]; }
            set { this["Zone"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("00000000-0000-0000-0000-000000000000")]
        public System.Guid Contract
        {
            get { return (System.Guid)this["Contract"]; }
            set { this["Contract"] = value; }
        }
    }
}
