// Stand-in for the field-service server's read-only lists (GARRATO.AyaNova.BLL), computed from the
// stand-in's store. Only the lists and members the add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CSLA;

namespace GARRATO.AyaNova.BLL
{
    /// <summary>id/name pairs of the list a key names; empty for a key that names none.</summary>
    public class GenericNVList : NameValueList
    {
        public static GenericNVList GetList(string listKey, string column1, string column2, bool b1, bool b2, bool regional)
        {
            string key = listKey.StartsWith(".NameFetcher") ? listKey.Substring(".NameFetcher".Length) : listKey;
            // The head-office list for saving contacts names its kind in the third argument.
            if (key == "DataPortal_OLSaveAsGetList")
                key = column2.Substring(1);
            GenericNVList list = new GenericNVList();
            foreach (KeyValuePair<Guid, string> pair in Names.Of(key))
                list.BindableList.Add(new DictionaryEntry(pair.Key.ToString(), pair.Value));
            return list;
        }
    }

    /// <summary>The names of the records of a kind, stored or from the data file, by id.</summary>
    internal static class Names
    {
        internal static IEnumerable<KeyValuePair<Guid, string>> Of(string kind)
        {
            switch (kind)
            {
                case "Client": return Stored<Client>();
                case "HeadOffice": return Stored<HeadOffice>();
                case "Vendor": return Stored<Vendor>();
                case "Region":
                case "DispatchZone":
                case "Contract":
                case "Rate":
                case "ScheduleableUserGroup":
                    return FromData(kind);
                case "LU_ClientAgent": return FromData("ClientAgent");
                default: return new KeyValuePair<Guid, string>[0];
            }
        }

        private static IEnumerable<KeyValuePair<Guid, string>> Stored<T>() where T : BusinessBase
        {
            return Store.All<T>().Select(r => new KeyValuePair<Guid, string>(((IRecord)r).ID, ((IRecord)r).Name));
        }

        internal static IEnumerable<KeyValuePair<Guid, string>> FromData(string table)
        {
            return Store.Rows(table).Select(r => new KeyValuePair<Guid, string>(Store.Id(r, "ID"), Store.Text(r, "Name"))).OrderBy(p => p.Value);
        }
    }

    public class NameFetcher
    {
        public string RecordName { get; private set; }

        /// <summary>The name of the record; throws when the kind has no record with the id.</summary>
        public static NameFetcher GetItem(string objectName, string field, Guid id)
        {
            foreach (KeyValuePair<Guid, string> pair in Names.Of(objectName))
            {
                if (pair.Key == id)
                    return new NameFetcher { RecordName = pair.Value };
            }
            throw new InvalidOperationException(objectName + " " + id + " does not exist.");
        }

        public static NameFetcher GetItem(TypeAndID record)
        {
            return GetItem(record.RootObjectType.ToString(), "RecordName", record.ID);
        }
    }

    public class SearchResultList
    {
        public List<Guid> ListPickListID { get; private set; }

        /// <summary>The records of the kind whose name holds the text, case ignored.</summary>
        public static SearchResultList GetPickListForObjectType(string text, RootObjectTypes type)
        {
            return new SearchResultList
            {
                ListPickListID = Names.Of(type.ToString()).Where(p => p.Value.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0).Select(p => p.Key).ToList()
            };
        }
    }

    public class VendorPickList : List<VendorPickList.VendorPickListInfo>
    {
        public class VendorPickListInfo
        {
            public Guid ID { get; internal set; }
            public string Name { get; internal set; }
        }

        /// <summary>The vendors of the type.</summary>
        public static VendorPickList GetList(VendorTypes type)
        {
            VendorPickList list = new VendorPickList();
            list.AddRange(Store.All<Vendor>().Where(v => v.VendorType == type).Select(v => new VendorPickListInfo { ID = v.ID, Name = v.Name }));
            return list;
        }
    }

    public class ClientPickList : List<ClientPickList.ClientPickListInfo>
    {
        public class ClientPickListInfo
        {
            public Guid ID { get; internal set; }
            public string Name { get; internal set; }
        }

        public static ClientPickList GetList(bool regional)
        {
            ClientPickList list = new ClientPickList();
            list.AddRange(Store.All<Client>().Select(c => new ClientPickListInfo { ID = c.ID, Name = c.Name }));
            return list;
        }
    }

    /// <summary>A name and its id, as a grid cell shows them.</summary>
    public class GridNameValueCellItem
    {
        public Guid Value { get; internal set; }
        public string Display { get; internal set; }
    }

    public class WorkorderServiceList : List<WorkorderServiceList.WorkorderServiceListInfo>
    {
        public class WorkorderServiceListInfo
        {
            public GridNameValueCellItem LT_O_Client { get; internal set; }
        }

        public static WorkorderServiceList GetListForSingleItem(Guid workorderID)
        {
            Workorder workorder = Workorder.GetItem(workorderID);
            WorkorderServiceList list = new WorkorderServiceList();
            list.Add(new WorkorderServiceListInfo { LT_O_Client = new GridNameValueCellItem { Value = workorder.ClientID, Display = Client.GetItem(workorder.ClientID).Name } });
            return list;
        }
    }

    public class AppointmentList : List<AppointmentList.AppointmentListInfo>
    {
        public class AppointmentListInfo
        {
            public RootObjectTypes SourceObjectType { get; internal set; }
            public Guid SourceObjectID { get; internal set; }
            public DateTime StartDateTime { get; internal set; }
            public DateTime EndDateTime { get; internal set; }
            public Guid WorkorderID { get; internal set; }
            public int ServiceNumber { get; internal set; }
            public string Subject { get; internal set; }
            public RootObjectTypes AppliesToObjectType { get; internal set; }
            public Guid AppliesToObjectID { get; internal set; }
        }

        /// <summary>
        /// Everything on the calendar between the times: the user's scheduled work-order services
        /// and every schedule marker, with what each marker applies to.
        /// </summary>
        public static AppointmentList GetList(DateTime from, DateTime to, Guid userID)
        {
            AppointmentList list = new AppointmentList();
            foreach (Workorder workorder in Store.All<Workorder>())
            {
                foreach (WorkorderItem item in workorder.WorkorderItems)
                {
                    foreach (WorkorderItemScheduledUser user in item.ScheduledUsers.Where(u => u.UserID == userID && u.StartDate < to && u.StopDate > from))
                    {
                        list.Add(new AppointmentListInfo
                        {
                            SourceObjectType = RootObjectTypes.WorkorderService,
                            SourceObjectID = user.ID,
                            StartDateTime = user.StartDate,
                            EndDateTime = user.StopDate,
                            WorkorderID = workorder.ID,
                            ServiceNumber = workorder.WorkorderService.ServiceNumber,
                            Subject = item.Notes
                        });
                    }
                }
            }
            foreach (ScheduleMarker marker in Store.All<ScheduleMarker>().Where(m => m.StartDate < to && m.StopDate > from))
            {
                list.Add(new AppointmentListInfo
                {
                    SourceObjectType = RootObjectTypes.ScheduleMarker,
                    SourceObjectID = marker.ID,
                    StartDateTime = marker.StartDate,
                    EndDateTime = marker.StopDate,
                    Subject = marker.Name,
                    AppliesToObjectType = AppliesTo(marker.ScheduleMarkerSourceType),
                    AppliesToObjectID = marker.SourceID
                });
            }
            return list;
        }

        private static RootObjectTypes AppliesTo(ScheduleMarkerSourceTypes source)
        {
            switch (source)
            {
                case ScheduleMarkerSourceTypes.Global: return RootObjectTypes.Global;
                case ScheduleMarkerSourceTypes.Regional: return RootObjectTypes.Region;
                case ScheduleMarkerSourceTypes.DispatchZone: return RootObjectTypes.DispatchZone;
                case ScheduleMarkerSourceTypes.ScheduleableUserGroup: return RootObjectTypes.ScheduleableUserGroup;
                default: return RootObjectTypes.User;
            }
        }
    }

    public class UserListScheduleable : List<UserListScheduleable.UserListScheduleableInfo>
    {
        public class UserListScheduleableInfo
        {
            internal string FirstName;
            internal string LastName;
            public Guid ID { get; internal set; }
            public Guid RegionID { get; internal set; }
            public Guid DispatchZoneID { get; internal set; }
            public bool Active { get; internal set; }

            public string Name(ScheduleableUserNameDisplayFormats format)
            {
                return format == ScheduleableUserNameDisplayFormats.LastFirst ? LastName + ", " + FirstName : FirstName + " " + LastName;
            }
        }

        /// <summary>The users who can be scheduled: all but client and head-office accounts.</summary>
        public static UserListScheduleable GetList()
        {
            UserListScheduleable list = new UserListScheduleable();
            foreach (DataRow row in Store.Rows("User").Where(r => Store.Text(r, "UserType") != UserTypes.Client.ToString() && Store.Text(r, "UserType") != UserTypes.HeadOffice.ToString()))
            {
                list.Add(new UserListScheduleableInfo
                {
                    ID = Store.Id(row, "ID"),
                    FirstName = Store.Text(row, "FirstName"),
                    LastName = Store.Text(row, "LastName"),
                    RegionID = Store.Id(row, "RegionID"),
                    DispatchZoneID = Store.Id(row, "DispatchZoneID"),
                    Active = Store.Flag(row, "Active")
                });
            }
            return list;
        }
    }

    public class ScheduleableUserGroupUsersList
    {
        private List<Guid> m_users;

        public static ScheduleableUserGroupUsersList GetList(Guid groupID)
        {
            return new ScheduleableUserGroupUsersList { m_users = Store.Rows("ScheduleableUserGroupUser").Where(r => Store.Id(r, "GroupID") == groupID).Select(r => Store.Id(r, "UserID")).ToList() };
        }

        public bool Contains(Guid userID)
        {
            return m_users.Contains(userID);
        }
    }

    /// <summary>An id, a name and whether it is active, as the simple pick lists give them.</summary>
    public class PickListInfo
    {
        public Guid ID { get; internal set; }
        public string Name { get; internal set; }
        public bool Active { get; internal set; }

        internal static IEnumerable<T> FromData<T>(string table) where T : PickListInfo, new()
        {
            return Store.Rows(table).Select(r => new T { ID = Store.Id(r, "ID"), Name = Store.Text(r, "Name"), Active = Store.Text(r, "Active") == "" || Store.Flag(r, "Active") });
        }
    }

    public class WorkorderStatusPickList : List<WorkorderStatusPickList.WorkorderStatusPickListInfo>
    {
        public class WorkorderStatusPickListInfo : PickListInfo { }

        public static WorkorderStatusPickList GetList()
        {
            WorkorderStatusPickList list = new WorkorderStatusPickList();
            list.AddRange(PickListInfo.FromData<WorkorderStatusPickListInfo>("WorkorderStatus"));
            return list;
        }
    }

    public class PriorityPickList : List<PriorityPickList.PriorityPickListInfo>
    {
        public class PriorityPickListInfo : PickListInfo { }

        public static PriorityPickList GetList()
        {
            PriorityPickList list = new PriorityPickList();
            list.AddRange(PickListInfo.FromData<PriorityPickListInfo>("Priority"));
            return list;
        }
    }

    public class WorkorderItemTypePickList : List<WorkorderItemTypePickList.WorkorderItemTypePickListInfo>
    {
        public class WorkorderItemTypePickListInfo : PickListInfo { }

        public static WorkorderItemTypePickList GetList()
        {
            WorkorderItemTypePickList list = new WorkorderItemTypePickList();
            list.AddRange(PickListInfo.FromData<WorkorderItemTypePickListInfo>("WorkorderItemType"));
            return list;
        }
    }

    public class DispatchZonePickList : List<DispatchZonePickList.DispatchZonePickListInfo>
    {
        public class DispatchZonePickListInfo : PickListInfo { }

        public static DispatchZonePickList GetList(bool regional)
        {
            DispatchZonePickList list = new DispatchZonePickList();
            list.AddRange(PickListInfo.FromData<DispatchZonePickListInfo>("DispatchZone"));
            return list;
        }
    }

    public class ScheduleableUserGroupPickList : List<ScheduleableUserGroupPickList.ScheduleableUserGroupPickListInfo>
    {
        public class ScheduleableUserGroupPickListInfo : PickListInfo { }

        public static ScheduleableUserGroupPickList GetList()
        {
            ScheduleableUserGroupPickList list = new ScheduleableUserGroupPickList();
            list.AddRange(PickListInfo.FromData<ScheduleableUserGroupPickListInfo>("ScheduleableUserGroup"));
            return list;
        }
    }

    public class UnitPickList : List<UnitPickList.UnitPickListInfo>
    {
        public class UnitPickListInfo : PickListInfo
        {
            public string UnitName() { return Name; }
        }

        /// <summary>The units that belong to the client.</summary>
        public static UnitPickList GetListByClient(Guid clientID)
        {
            UnitPickList list = new UnitPickList();
            list.AddRange(Store.Rows("Unit").Where(r => Store.Id(r, "ClientID") == clientID).Select(r => new UnitPickListInfo { ID = Store.Id(r, "ID"), Name = Store.Text(r, "Name"), Active = true }));
            return list;
        }
    }

    public class RatePickList : List<RatePickList.RatePickListInfo>
    {
        public class RatePickListInfo
        {
            internal Guid ContractID;
            public Guid ID { get; internal set; }
            public string Name { get; internal set; }
            public bool Selectable { get; internal set; }
            public RateTypes RateType { get; internal set; }
        }

        public RatePickListInfo this[Guid id]
        {
            get { return Find(r => r.ID == id); }
        }

        private static RatePickList Where(Func<RatePickListInfo, bool> include)
        {
            RatePickList list = new RatePickList();
            foreach (DataRow row in Store.Rows("Rate"))
            {
                RatePickListInfo info = new RatePickListInfo
                {
                    ID = Store.Id(row, "ID"),
                    Name = Store.Text(row, "Name"),
                    Selectable = Store.Flag(row, "Selectable"),
                    RateType = (RateTypes)Enum.Parse(typeof(RateTypes), Store.Text(row, "RateType")),
                    ContractID = Store.Id(row, "ContractID")
                };
                if (include(info))
                    list.Add(info);
            }
            return list;
        }

        public static RatePickList GetListAllActiveRates() { return Where(r => r.Selectable); }

        /// <summary>The rates no contract limits.</summary>
        public static RatePickList GetList(bool regional) { return Where(r => r.ContractID == Guid.Empty); }

        /// <summary>The rates no contract limits and those of the contract.</summary>
        public static RatePickList GetListWithContract(Guid contractID) { return Where(r => r.ContractID == Guid.Empty || r.ContractID == contractID); }
    }
}
