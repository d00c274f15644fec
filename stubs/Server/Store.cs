// Stand-in for the field-service server's business layer (GARRATO.AyaNova.BLL): its database,
// login, licence check, texts and rights. The server can't be had; records live in memory. The
// starting records (users, regions, zones, contracts, rates, statuses, priorities, item types,
// units, client agents, user groups, texts and rights) come from a DataSet written as
// XML, named by the AYANOVA_DATA environment variable; clients, head offices, vendors, schedule
// markers and work orders are made and saved through the add-in's calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using CSLA;
using CSLA.Security;

namespace GARRATO.AyaNova.BLL
{
    internal interface IRecord
    {
        Guid ID { get; }
        string Name { get; }
    }

    public static class Store
    {
        private static readonly Dictionary<Type, Dictionary<Guid, BusinessBase>> s_records = new Dictionary<Type, Dictionary<Guid, BusinessBase>>();
        internal static DataSet Data;

        /// <summary>Reads the starting records from the file AYANOVA_DATA names, once.</summary>
        internal static void Load()
        {
            if (Data != null)
                return;
            string file = Environment.GetEnvironmentVariable("AYANOVA_DATA");
            if (string.IsNullOrEmpty(file))
                throw new InvalidOperationException("AYANOVA_DATA does not name the server's data file.");
            DataSet data = new DataSet();
            data.ReadXml(file);
            Data = data;
        }

        internal static IEnumerable<DataRow> Rows(string table)
        {
            if (Data == null || !Data.Tables.Contains(table))
                return new DataRow[0];
            return Data.Tables[table].Rows.Cast<DataRow>();
        }

        internal static Guid Id(DataRow row, string column)
        {
            object value = row.Table.Columns.Contains(column) ? row[column] : null;
            return value == null || value == DBNull.Value || (string)value == "" ? Guid.Empty : new Guid((string)value);
        }

        internal static string Text(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && row[column] != DBNull.Value ? (string)row[column] : "";
        }

        internal static bool Flag(DataRow row, string column)
        {
            return Text(row, column) != "" && bool.Parse(Text(row, column));
        }

        internal static void Put(BusinessBase record)
        {
            Dictionary<Guid, BusinessBase> records;
            if (!s_records.TryGetValue(record.GetType(), out records))
                s_records[record.GetType()] = records = new Dictionary<Guid, BusinessBase>();
            records[((IRecord)record).ID] = record.Fetched();
        }

        /// <summary>A fresh copy of the stored record; throws when there is none.</summary>
        internal static T Get<T>(Guid id) where T : BusinessBase
        {
            Dictionary<Guid, BusinessBase> records;
            BusinessBase record;
            if (!s_records.TryGetValue(typeof(T), out records) || !records.TryGetValue(id, out record))
                throw new InvalidOperationException(typeof(T).Name + " " + id + " does not exist.");
            return (T)record.Fetched();
        }

        /// <summary>The stored records of a kind, in name order.</summary>
        internal static List<T> All<T>() where T : BusinessBase
        {
            Dictionary<Guid, BusinessBase> records;
            if (!s_records.TryGetValue(typeof(T), out records))
                return new List<T>();
            return records.Values.Cast<T>().OrderBy(r => ((IRecord)r).Name).ToList();
        }
    }

    public enum UserTypes { Administrator = 1, Schedulable = 2, Client = 4, HeadOffice = 5, GlobalSuper = 6 }

    public enum SecurityLevelTypes { NoAccess = 0, ReadOnly = 1, ReadWrite = 2 }

    public enum ScheduleableUserNameDisplayFormats { FirstLast, LastFirst }

    public class ConnectionSetting
    {
        public bool UsingDataPortal { get { return false; } }
    }

    public static class AyaBizUtils
    {
        private static Global s_globalSettings;

        public static bool Lite { get { return false; } }

        public static bool Trial { get { return false; } }

        public static ConnectionSetting AyaNovaConnectionSetting
        {
            get { return new ConnectionSetting(); }
        }

        public static void Initialize()
        {
            Store.Load();
        }

        /// <summary>
        /// The thread's principal becomes the user's when the password matches an active user, and
        /// unauthenticated otherwise.
        /// </summary>
        public static void Login(string name, string password)
        {
            DataRow user = Store.Rows("User").FirstOrDefault(r => Store.Text(r, "LoginName") == name && Store.Text(r, "Password") == password && Store.Flag(r, "Active"));
            if (user == null)
                Thread.CurrentPrincipal = new System.Security.Principal.GenericPrincipal(new System.Security.Principal.GenericIdentity(""), new string[0]);
            else
                Thread.CurrentPrincipal = new BusinessPrincipal(Store.Id(user, "ID"), name);
        }

        /// <summary>The server's licence check for this plug-in: the stand-in always refuses.</summary>
        public static bool PluginAllowed(string pluginName, DateTime buildDate)
        {
            return false;
        }

        public static Global GlobalSettings
        {
            get
            {
                if (s_globalSettings == null)
                    s_globalSettings = new Global();
                return s_globalSettings;
            }
            set { s_globalSettings = value; }
        }

        public static Region RegionalSettings { get; set; }

        public static string DisplayVersion(Version version)
        {
            return version.Major + "." + version.Minor + "." + version.Build;
        }

        /// <summary>The current user's level for the right; NoAccess when none is stored.</summary>
        public static int Right(string key)
        {
            DataRow right = Store.Rows("Right").FirstOrDefault(r => Store.Text(r, "Key") == key);
            return right == null ? (int)SecurityLevelTypes.NoAccess : (int)Enum.Parse(typeof(SecurityLevelTypes), Store.Text(right, "Level"));
        }
    }

    /// <summary>The server's settings: the Global row of the data file.</summary>
    public class Global
    {
        public ScheduleableUserNameDisplayFormats DefaultScheduleableUserNameDisplayFormat
        {
            get
            {
                DataRow global = Store.Rows("Global").FirstOrDefault();
                return global == null ? ScheduleableUserNameDisplayFormats.FirstLast : (ScheduleableUserNameDisplayFormats)Enum.Parse(typeof(ScheduleableUserNameDisplayFormats), Store.Text(global, "DefaultScheduleableUserNameDisplayFormat"));
            }
        }
    }

    public class User
    {
        private readonly DataRow m_row;

        private User(DataRow row)
        {
            m_row = row;
        }

        public static User GetItem(Guid id)
        {
            DataRow row = Store.Rows("User").FirstOrDefault(r => Store.Id(r, "ID") == id);
            if (row == null)
                throw new InvalidOperationException("User " + id + " does not exist.");
            return new User(row);
        }

        internal UserTypes UserType
        {
            get { return (UserTypes)Enum.Parse(typeof(UserTypes), Store.Text(m_row, "UserType")); }
        }

        public bool IsClientOrHeadOfficeAccount
        {
            get { return UserType == UserTypes.Client || UserType == UserTypes.HeadOffice; }
        }

        public string DefaultLanguage { get { return Store.Text(m_row, "Language"); } }

        public Guid RegionID { get { return Store.Id(m_row, "RegionID"); } }

        public static Guid CurrentThreadUserID
        {
            get
            {
                BusinessPrincipal principal = Thread.CurrentPrincipal as BusinessPrincipal;
                return principal == null ? Guid.Empty : principal.ID;
            }
        }

        public static UserTypes CurrentUserType
        {
            get { return GetItem(CurrentThreadUserID).UserType; }
        }

        /// <summary>The first administrator account.</summary>
        public static Guid AdministratorID
        {
            get
            {
                DataRow admin = Store.Rows("User").FirstOrDefault(r => Store.Text(r, "UserType") == UserTypes.Administrator.ToString());
                return admin == null ? Guid.Empty : Store.Id(admin, "ID");
            }
        }

        public static bool IsAdmin
        {
            get { return CurrentThreadUserID == AdministratorID; }
        }
    }

    public class Region
    {
        private Region(Guid id)
        {
            ID = id;
        }

        public Guid ID { get; private set; }

        public static Region GetItem(Guid id)
        {
            return new Region(id);
        }

        public static Guid DefaultRegionID
        {
            get
            {
                DataRow region = Store.Rows("Region").FirstOrDefault(r => Store.Flag(r, "IsDefault"));
                return region == null ? Guid.Empty : Store.Id(region, "ID");
            }
        }
    }

    public class LocalizedTextTable
    {
        private readonly Dictionary<string, string> m_texts = new Dictionary<string, string>();

        public static LocalizedTextTable Load(string language)
        {
            LocalizedTextTable table = new LocalizedTextTable();
            foreach (DataRow row in Store.Rows("LocalizedText").Where(r => Store.Text(r, "Language") == language))
                table.m_texts[Store.Text(row, "Key")] = Store.Text(row, "Text");
            return table;
        }

        /// <summary>The stored text, or the key itself where none is stored.</summary>
        public string GetLocalizedText(string key)
        {
            string text;
            return m_texts.TryGetValue(key, out text) ? text : key;
        }
    }

    public class UIUserGridLastView
    {
        public DataTable ViewOrder { get; internal set; }
    }

    /// <summary>The grid views stored for a user, by grid key.</summary>
    public class UIUserGridLastViews
    {
        private readonly Dictionary<string, UIUserGridLastView> m_views = new Dictionary<string, UIUserGridLastView>();

        public static UIUserGridLastViews GetItems(Guid userId)
        {
            UIUserGridLastViews views = new UIUserGridLastViews();
            foreach (DataRow row in Store.Rows("GridLastView").Where(r => Store.Id(r, "UserID") == userId))
            {
                string key = Store.Text(row, "GridKey");
                if (!views.m_views.ContainsKey(key))
                    views.m_views[key] = new UIUserGridLastView { ViewOrder = row.Table.Clone() };
                views.m_views[key].ViewOrder.ImportRow(row);
            }
            return views;
        }

        public bool Contains(string gridKey)
        {
            return m_views.ContainsKey(gridKey);
        }

        public UIUserGridLastView this[string gridKey]
        {
            get { return m_views[gridKey]; }
        }
    }

    /// <summary>A stored grid layout; GridKey is empty when none is stored.</summary>
    public class UIGridLayout
    {
        private string m_content = "";

        public string GridKey { get; private set; }

        public static UIGridLayout GetItem(string gridKey, string subKey, Guid userId)
        {
            UIGridLayout layout = new UIGridLayout { GridKey = "" };
            DataRow row = Store.Rows("GridLayout").FirstOrDefault(r => Store.Text(r, "GridKey") == gridKey && Store.Text(r, "SubKey") == subKey && Store.Id(r, "UserID") == userId);
            if (row != null)
            {
                layout.GridKey = gridKey;
                layout.m_content = Store.Text(row, "Content");
            }
            return layout;
        }

        public byte[] GetLayoutContent()
        {
            return System.Text.Encoding.UTF8.GetBytes(m_content);
        }
    }
}
