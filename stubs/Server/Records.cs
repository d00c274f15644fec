// Stand-in for the field-service server's business objects (GARRATO.AyaNova.BLL): clients, head
// offices, vendors, schedule markers and work orders, kept in the stand-in's memory store. Only
// the members the add-in calls and binds.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CSLA;

namespace GARRATO.AyaNova.BLL
{
    public enum RootObjectTypes
    {
        Nothing = 0,
        UnspecifiedRoot = Nothing,
        Global = 1,
        Region = 2,
        Client = 3,
        HeadOffice = 4,
        Vendor = 5,
        Contract = 6,
        User = 7,
        DispatchZone = 8,
        ScheduleableUserGroup = 9,
        ScheduleMarker = 10,
        Workorder = 11,
        WorkorderService = 12
    }

    public enum VendorTypes { Dealer = 0, Manufacturer = 1, Leasing = 2, Vendor = 3, Shipping = 4 }

    public enum AddressTypes { Physical = 1, Mail = 2, Delivery = 3 }

    public enum ScheduleMarkerSourceTypes { User = 0, Regional = 1, Global = 2, DispatchZone = 3, ScheduleableUserGroup = 4 }

    public enum RateTypes { Labor = 0, Travel = 1 }

    [Serializable]
    public class TypeAndID
    {
        public TypeAndID(RootObjectTypes rootObjectType, Guid id)
        {
            RootObjectType = rootObjectType;
            ID = id;
        }

        public RootObjectTypes RootObjectType { get; private set; }
        public Guid ID { get; private set; }

        public override string ToString()
        {
            return RootObjectType + ":" + ID;
        }
    }

    [Serializable]
    public class Address
    {
        public string DeliveryAddress { get; set; }
        public string City { get; set; }
        public string StateProv { get; set; }
        public string Country { get; set; }
        public string Postal { get; set; }

        public string FullAddress
        {
            get { return string.Join(", ", new[] { DeliveryAddress, City, StateProv, Postal, Country }.Where(p => !string.IsNullOrEmpty(p))); }
        }
    }

    /// <summary>What clients, head offices and vendors share.</summary>
    [Serializable]
    public abstract class ContactRecord : BusinessBase, IRecord
    {
        protected ContactRecord()
        {
            ID = Guid.NewGuid();
            GoToAddress = new Address();
            MailToAddress = new Address();
        }

        public Guid ID { get; private set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Notes { get; set; }
        public string ContactNotes { get; set; }
        public string Contact { get; set; }
        public string WebAddress { get; set; }
        public string Phone1 { get; set; }
        public string Phone2 { get; set; }
        public string Phone3 { get; set; }
        public string Phone4 { get; set; }
        public string Phone5 { get; set; }
        public Address GoToAddress { get; private set; }
        public Address MailToAddress { get; private set; }

        protected override void CheckRules(List<Rule> broken)
        {
            Require(broken, "Name", GetType().Name + ".Label.Name", !string.IsNullOrEmpty(Name));
        }
    }

    [Serializable]
    public class Client : ContactRecord
    {
        public Guid RegionID { get; set; }
        public Guid DispatchZoneID { get; set; }
        public Guid ContractID { get; set; }
        public DateTime ContractExpires { get; set; }

        public static Client NewItem() { return new Client(); }
        public static Client GetItem(Guid id) { return Store.Get<Client>(id); }
        public static Client GetItemNoMRU(Guid id) { return Store.Get<Client>(id); }

        public string GetPrimaryContactDefaultContactInfo()
        {
            return string.Join(" ", new[] { Contact, Phone1, Email }.Where(p => !string.IsNullOrEmpty(p)));
        }
    }

    [Serializable]
    public class HeadOffice : ContactRecord
    {
        public Guid RegionID { get; set; }
        public Guid ContractID { get; set; }
        public DateTime ContractExpires { get; set; }

        public static HeadOffice NewItem() { return new HeadOffice(); }
        public static HeadOffice GetItem(Guid id) { return Store.Get<HeadOffice>(id); }
        public static HeadOffice GetItemNoMRU(Guid id) { return Store.Get<HeadOffice>(id); }
    }

    [Serializable]
    public class Vendor : ContactRecord
    {
        public VendorTypes VendorType { get; set; }

        public static Vendor NewItem() { return new Vendor(); }
        public static Vendor GetItem(Guid id) { return Store.Get<Vendor>(id); }
        public static Vendor GetItemNoMRU(Guid id) { return Store.Get<Vendor>(id); }
    }

    [Serializable]
    public class Contract
    {
        public Guid ID { get; internal set; }
    }

    /// <summary>A calendar entry for everyone, a region, a user, a dispatch zone or a user group.</summary>
    [Serializable]
    public class ScheduleMarker : BusinessBase, IRecord
    {
        /// <summary>The source of a marker that applies to everyone.</summary>
        public static readonly Guid ScheduleMarkerGlobalSourceID = new Guid("ffffffff-ffff-ffff-ffff-ffffffffffff");

        private ScheduleMarker()
        {
            ID = Guid.NewGuid();
        }

        public Guid ID { get; private set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime StopDate { get; set; }
        public Guid SourceID { get; set; }
        public ScheduleMarkerSourceTypes ScheduleMarkerSourceType { get; set; }
        public Guid FollowID { get; set; }
        public RootObjectTypes FollowType { get; set; }
        public int ARGB { get; set; }

        public static ScheduleMarker NewItem() { return new ScheduleMarker(); }
        public static ScheduleMarker GetItem(Guid id) { return Store.Get<ScheduleMarker>(id); }

        protected override void CheckRules(List<Rule> broken)
        {
            Require(broken, "StopDate", "ScheduleMarker.Label.StopDate", StopDate > StartDate);
        }
    }

    [Serializable]
    public class WorkorderService
    {
        public Guid StatusID { get; set; }
        public DateTime ClientDateOut { get; set; }
        public DateTime TargetDate { get; set; }
        public int ServiceNumber { get; internal set; }
    }

    [Serializable]
    public class WorkorderItemScheduledUser : BusinessBase
    {
        internal WorkorderItemScheduledUser()
        {
            ID = Guid.NewGuid();
        }

        public Guid ID { get; private set; }
        public Guid UserID { get; set; }
        public Guid ServiceRateID { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime StopDate { get; set; }

        /// <summary>The grid's names for the user, the rate and the scheduled times.</summary>
        public Guid PersonnelID { get { return UserID; } set { UserID = value; } }
        public Guid ServiceRateService { get { return ServiceRateID; } set { ServiceRateID = value; } }
        public DateTime DateScheduledStart { get { return StartDate; } set { StartDate = value; } }
        public DateTime DateScheduledFinish { get { return StopDate; } set { StopDate = value; } }

        protected override void CheckRules(List<Rule> broken)
        {
        }
    }

    [Serializable]
    public class WorkorderItemScheduledUsers : BindingList<WorkorderItemScheduledUser>
    {
        public WorkorderItemScheduledUser Add(WorkorderItem parent)
        {
            WorkorderItemScheduledUser user = new WorkorderItemScheduledUser();
            Add(user);
            return user;
        }
    }

    [Serializable]
    public class WorkorderItem
    {
        internal WorkorderItem()
        {
            ID = Guid.NewGuid();
            ScheduledUsers = new WorkorderItemScheduledUsers();
        }

        public Guid ID { get; private set; }
        public string Notes { get; set; }
        public string AppliesTo { get; set; }
        public Guid StatusID { get; set; }
        public Guid PriorityID { get; set; }
        public Guid TypeID { get; set; }
        public Guid UnitID { get; set; }
        public Guid TermsID { get; set; }
        public bool Warranty { get; set; }
        public DateTime DueDate { get; set; }
        public WorkorderItemScheduledUsers ScheduledUsers { get; private set; }
    }

    [Serializable]
    public class WorkorderItems : List<WorkorderItem>
    {
        public WorkorderItem Add(Workorder parent)
        {
            WorkorderItem item = new WorkorderItem();
            Add(item);
            return item;
        }
    }

    [Serializable]
    public class Workorder : BusinessBase, IRecord
    {
        private Workorder()
        {
            ID = Guid.NewGuid();
            WorkorderService = new WorkorderService();
            WorkorderItems = new WorkorderItems();
        }

        public Guid ID { get; private set; }
        public string Name { get { return WorkorderService.ServiceNumber.ToString(); } }
        public Guid ClientID { get; set; }
        public string Notes { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public string ClientSAN { get; set; }
        public string ContactName { get; set; }
        public Guid UserID { get; set; }
        public bool ClientWaitsForService { get; set; }
        public bool WillWarrantyAtFinish { get; set; }
        public bool IsTemplate { get { return false; } }
        public bool Closed { get; set; }
        public bool ServiceCompleted { get; set; }
        public bool IsEditable { get { return !Closed; } }
        public bool IsSaveAllowed { get { return !Closed; } }
        public WorkorderService WorkorderService { get; private set; }
        public WorkorderItems WorkorderItems { get; private set; }

        public static Workorder NewItem() { return new Workorder(); }
        public static Workorder GetItem(Guid id) { return Store.Get<Workorder>(id); }

        /// <summary>The client's name and address, for the form's header.</summary>
        public string NameAndAddress
        {
            get
            {
                if (ClientID == Guid.Empty)
                    return "";
                Client client = Client.GetItem(ClientID);
                return client.Name + Environment.NewLine + client.GoToAddress.FullAddress;
            }
        }

        /// <summary>The client's contract; null when it has none.</summary>
        public Contract ContractResolved()
        {
            Guid id = ContractIDResolved();
            return id == Guid.Empty ? null : new Contract { ID = id };
        }

        public Guid ContractIDResolved()
        {
            return ClientID == Guid.Empty ? Guid.Empty : Client.GetItem(ClientID).ContractID;
        }

        public string WhatsDirty
        {
            get { return IsDirty ? "Workorder" : ""; }
        }

        protected override void CheckRules(List<Rule> broken)
        {
            Require(broken, "ClientID", "Workorder.Label.ClientID", ClientID != Guid.Empty);
        }

        /// <summary>A new work order gets the next service number.</summary>
        protected override void OnSaving()
        {
            if (IsNew)
                WorkorderService.ServiceNumber = Store.All<Workorder>().Select(w => w.WorkorderService.ServiceNumber).DefaultIfEmpty(0).Max() + 1;
        }
    }
}
