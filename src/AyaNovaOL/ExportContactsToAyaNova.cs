/*
 * Copies Outlook contact items into AyaNova as clients, head offices or vendors. The target type,
 * phone and address mapping, region, zone, contract and vendor type all come from application
 * settings. DoExport works on either the selected items or every item in the current folder. For
 * head office and vendor targets it first fills a lowercase name-to-ID dictionary from AyaNova,
 * then hands each contact item to doContact. doContact names the record by company or full name,
 * loads or creates it, copies email, notes, five phones, two addresses, contact name and web page,
 * and saves it if the object reports it is savable; client records are matched through
 * ObjectLookup.getClient instead of the dictionary.
 */
using CSLA;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook; // We need this to access the Outlook object model.
using GARRATO.AyaNova.BLL;
namespace AyaNovaOL
{
    /// <summary>
    /// Holds per-run state in two fields that DoExport sets before doContact reads them, so
    /// doContact relies on being called from DoExport.
    /// </summary>
    public class ExportContactsToAyaNova
    {
        /// <summary>
        /// Target object type for the current run, reread from settings by DoExport before any
        /// contact is processed; doContact switches on it.
        /// </summary>
        private RootObjectTypes _exportObjectType;
        /// <summary>
        /// Lowercased AyaNova name to ID, used only for head office and vendor runs; it stays null
        /// until the first such run and is cleared and refilled each time, so names never carry
        /// over between runs or between target types.
        /// </summary>
        private Dictionary<string, Guid> _clientList;

        public ExportContactsToAyaNova()
        {
        }

        // Exchange all contact items with AyaNova and write the information to AyaNova data.
        public bool DoExport(bool bSelectedOnly, Explorer exp)
        {
            Cursor.Current = Cursors.WaitCursor;


            // Do the exchange process.
            if (bSelectedOnly)
            {//++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

                //Make sure there IS something selected
                if (exp.Selection.Count < 1)
                    return true;


                // The target type is read from settings on every export, so a settings change
                // takes effect on the next call without rebuilding this object.
                _exportObjectType = (RootObjectTypes)Properties.Settings.Default.RootObjectType;

                //*if export type is vendor or headoffice then switch it to dict<Name,GUID>
                if (_exportObjectType == RootObjectTypes.HeadOffice)
                {
                    // The dictionary is created once and cleared here so a second export rebuilds
                    // it from current AyaNova data.
                    if (_clientList == null)
                        _clientList = new Dictionary<string, Guid>();
                    _clientList.Clear();

                    //fill the dictionary
                    GenericNVList ho = GenericNVList.GetList("HeadOffice", "Name", "ID", true, false, true);
                    // In this list the key holds the ID as text and the value the name; the name
                    // is lowercased so doContact can match it regardless of case. Dictionary.Add
                    // throws on a duplicate key, so two head offices whose names differ only in
                    // case stop the fill with an exception.
                    foreach (System.Collections.DictionaryEntry d in ho.BindableList)
                        _clientList.Add(d.Value.ToString().ToLower(), new Guid(d.Key.ToString()));
                }
                else if (_exportObjectType == RootObjectTypes.Vendor)
                {
                    if (_clientList == null)
                        _clientList = new Dictionary<string, Guid>();
                    _clientList.Clear();
                    //fill the dictionary
                    VendorPickList vpl = VendorPickList.GetList((VendorTypes)Properties.Settings.Default.VendorType);
                    // Only vendors in the pick list for the configured vendor type are added, and
                    // Add throws if two of them share a lowercased name.
                    foreach (VendorPickList.VendorPickListInfo vpi in vpl)
                        _clientList.Add(vpi.Name.ToLower(), vpi.ID);
                }


                

                // Outlook collections are 1-based, hence the i + 1 index; items that are not
                // ContactItem, such as distribution lists, are skipped.
                for (int i = 0; i < exp.Selection.Count; i++)
                {
                    // The bool from doContact is ignored, so contacts without any name are skipped
                    // silently.
                    if (exp.Selection[i + 1] is ContactItem)
                        doContact(exp.Selection[i + 1] as ContactItem);
                }
            }//+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
            else//ALL CONTACTS IN FOLDER
            {//+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

                // Same preparation as the selection branch, repeated so the folder export sees
                // fresh settings and AyaNova data.
                _exportObjectType = (RootObjectTypes)Properties.Settings.Default.RootObjectType;

                //*if export type is vendor or headoffice then switch it to dict<Name,GUID>
                if (_exportObjectType == RootObjectTypes.HeadOffice)
                {
                    if (_clientList == null)
                        _clientList = new Dictionary<string, Guid>();
                    _clientList.Clear();

                    //fill the dictionary
                    GenericNVList ho = GenericNVList.GetList("HeadOffice", "Name", "ID", true, false, true);
                    foreach (System.Collections.DictionaryEntry d in ho.BindableList)
                        _clientList.Add(d.Value.ToString().ToLower(), new Guid(d.Key.ToString()));
                }
                else if (_exportObjectType == RootObjectTypes.Vendor)
                {
                    if (_clientList == null)
                        _clientList = new Dictionary<string, Guid>();
                    _clientList.Clear();
                    //fill the dictionary
                    VendorPickList vpl = VendorPickList.GetList((VendorTypes)Properties.Settings.Default.VendorType);
                    foreach (VendorPickList.VendorPickListInfo vpi in vpl)
                        _clientList.Add(vpi.Name.ToLower(), vpi.ID);
                }


                // Count is reread on every pass, and the loop walks items 1 through Count of the
                // folder shown in the explorer.
                for (int i = 0; i < exp.CurrentFolder.Items.Count; i++)
                {
                    if (exp.CurrentFolder.Items[i + 1] is ContactItem)
                        doContact(exp.CurrentFolder.Items[i + 1] as ContactItem);
                }
            }//+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
            // No per-contact result is reported; reaching here only means no exception was thrown.
            return true;
        }



        /// <summary>
        /// Maps an AyaNova phone slot (1 to 5) to an Outlook phone field in two steps: the object
        /// type and slot pick a setting, and that setting's AYOLPhoneNumberType picks the
        /// ContactItem property. Example: Vendor, slot 3, with VendorPhone3 set to
        /// MobileTelephoneNumber, returns ci.MobileTelephoneNumber, or "" if that property is null.
        /// </summary>
        private string getPhoneNumber(RootObjectTypes objecttype, int PhoneNumber, ContactItem ci)
        {
            // Used when the slot is not 1 to 5 or the object type is not Client, HeadOffice or
            // Vendor.
            AYOLPhoneNumberType phonetype = AYOLPhoneNumberType.BusinessTelephoneNumber;
            switch (objecttype)
            {
                case RootObjectTypes.Client:
                    switch (PhoneNumber)
                    {
                        case 1:
                            phonetype = (AYOLPhoneNumberType)Properties.Settings.Default.ClientPhone1;
                            break;
                        case 2:
                            phonetype = (AYOLPhoneNumberType)Properties.Settings.Default.ClientPhone2;
                            break;
                        case 3:
                            phonetype = (AYOLPhoneNumberType)Properties.Settings.Default.ClientPhone3;
                            break;
                        case 4:
                            phonetype = (AYOLPhoneNumberType)Properties.Settings.Default.ClientPhone4;
                            break;
                        case 5:
                            phonetype = (AYOLPhoneNumberType)Properties.Settings.Default.ClientPhone5;
                            break;
                    }
                    break;
                case RootObjectTypes.HeadOffice:
                    switch (PhoneNumber)
                    {
                        case 1:
                            phonetype = (AYOLPhoneNumberType)Properties.Settings.Default.HeadOfficePhone1;
                            break;
                        case 2:
                            phonetype = (AYOLPhoneNumberType)Properties.Settings.Default.HeadOfficePhone2;
                            break;
                        case 3:
                            phonetype = (AYOLPhoneNumberType)Properties.Settings.Default.HeadOfficePhone3;
                            break;
                        case 4:
                            phonetype = (AYOLPhoneNumberType)Properties.Settings.Default.HeadOfficePhone4;
                            break;
                        case 5:
                            phonetype = (AYOLPhoneNumberType)Properties.Settings.Default.HeadOfficePhone5;
                            break;
                    }
                    break;
                case RootObjectTypes.Vendor:
                    switch (PhoneNumber)
                    {
                        case 1:
                            phonetype = (AYOLPhoneNumberType)Properties.Settings.Default.VendorPhone1;
                            break;
                        case 2:
                            phonetype = (AYOLPhoneNumberType)Properties.Settings.Default.VendorPhone2;
                            break;
                        case 3:
                            phonetype = (AYOLPhoneNumberType)Properties.Settings.Default.VendorPhone3;
                            break;
                        case 4:
                            phonetype = (AYOLPhoneNumberType)Properties.Settings.Default.VendorPhone4;
                            break;
                        case 5:
                            phonetype = (AYOLPhoneNumberType)Properties.Settings.Default.VendorPhone5;
                            break;
                    }
                    break;
            }
            // Unused, and any value not listed below, yield an empty string, which clears that
            // AyaNova phone field.
            switch (phonetype)
            {
                case AYOLPhoneNumberType.Unused:
                    return "";
                case AYOLPhoneNumberType.AssistantTelephoneNumber:
                    return toString(ci.AssistantTelephoneNumber);
                case AYOLPhoneNumberType.Business2TelephoneNumber:
                    return toString(ci.Business2TelephoneNumber);
                case AYOLPhoneNumberType.BusinessFaxNumber:
                    return toString(ci.BusinessFaxNumber);
                case AYOLPhoneNumberType.BusinessTelephoneNumber:
                    return toString(ci.BusinessTelephoneNumber);
                case AYOLPhoneNumberType.CallbackTelephoneNumber:
                    return toString(ci.CallbackTelephoneNumber);
                case AYOLPhoneNumberType.CarTelephoneNumber:
                    return toString(ci.CarTelephoneNumber);
                case AYOLPhoneNumberType.CompanyMainTelephoneNumber:
                    return toString(ci.CompanyMainTelephoneNumber);
                case AYOLPhoneNumberType.Home2TelephoneNumber:
                    return toString(ci.Home2TelephoneNumber);
                case AYOLPhoneNumberType.HomeFaxNumber:
                    return toString(ci.HomeFaxNumber);
                case AYOLPhoneNumberType.HomeTelephoneNumber:
                    return toString(ci.HomeTelephoneNumber);
                case AYOLPhoneNumberType.ISDNNumber:
                    return toString(ci.ISDNNumber);
                case AYOLPhoneNumberType.MobileTelephoneNumber:
                    return toString(ci.MobileTelephoneNumber);
                case AYOLPhoneNumberType.OtherFaxNumber:
                    return toString(ci.OtherFaxNumber);
                case AYOLPhoneNumberType.OtherTelephoneNumber:
                    return toString(ci.OtherTelephoneNumber);
                case AYOLPhoneNumberType.PagerNumber:
                    return toString(ci.PagerNumber);
                case AYOLPhoneNumberType.PrimaryTelephoneNumber:
                    return toString(ci.PrimaryTelephoneNumber);
                case AYOLPhoneNumberType.RadioTelephoneNumber:
                    return toString(ci.RadioTelephoneNumber);
                case AYOLPhoneNumberType.TelexNumber:
                    return toString(ci.TelexNumber);
                case AYOLPhoneNumberType.TTYTDDTelephoneNumber:
                    return toString(ci.TTYTDDTelephoneNumber);
            }
            return "";
        }
        /// <summary>
        /// Checks the three Outlook addresses from 3 down to 1 so each later non-empty one
        /// overwrites the earlier, leaving the lowest-numbered non-empty address. Example: Email1
        /// empty, Email2 "a", Email3 "b" gives "a"; all empty gives "".
        /// </summary>
        private string getEmailAddress(ContactItem ci)
        {
            string ret = "";
            if (!String.IsNullOrEmpty(toString(ci.Email3Address)))
                ret = toString(ci.Email3Address);
            if (!String.IsNullOrEmpty(toString(ci.Email2Address)))
                ret = toString(ci.Email2Address);
            if (!String.IsNullOrEmpty(toString(ci.Email1Address)))
                ret = toString(ci.Email1Address);
            return ret;
        }
        /// <summary>
        /// Fills destAddress in place. For Delivery, the Outlook mailing address wins unless
        /// IgnoreThisIsTheMailingAddress is set or the mailing address is empty; otherwise, like
        /// Physical, the source comes from a setting naming Business, Home or Other. Fields change
        /// only when the chosen Outlook address is non-empty, so an empty source leaves the
        /// existing AyaNova address as it was.
        /// </summary>
        private void setAddress(AddressTypes dest, Address destAddress, ContactItem ci)
        {
            if (dest == AddressTypes.Delivery)//delivery
            {
                if (!Properties.Settings.Default.IgnoreThisIsTheMailingAddress)
                {
                    if (!String.IsNullOrEmpty(toString(ci.MailingAddress)))
                    {
                        // A post office box is appended on its own line. Example: street "1 Main
                        // St" and box "Box 5" give "1 Main St\r\nBox 5".
                        destAddress.DeliveryAddress = toString(ci.MailingAddressStreet);
                        if (!String.IsNullOrEmpty(toString(ci.MailingAddressPostOfficeBox)))
                            destAddress.DeliveryAddress = destAddress.DeliveryAddress + "\r\n" + toString(ci.MailingAddressPostOfficeBox);
                        destAddress.City = toString(ci.MailingAddressCity);
                        destAddress.StateProv = toString(ci.MailingAddressState);
                        destAddress.Country = toString(ci.MailingAddressCountry);
                        destAddress.Postal = toString(ci.MailingAddressPostalCode);
                        return;
                    }
                }
            } //dest delivery

            //payload


            AYOLAddressType part = AYOLAddressType.Unused;
            // Every destination other than Physical, including a Delivery that fell through above,
            // uses the postal address setting.
            if (dest == AddressTypes.Physical)
                part = (AYOLAddressType)Properties.Settings.Default.PhysicalAddressEquals;
            else
                part = (AYOLAddressType)Properties.Settings.Default.PostalAddressEquals;

            // A setting of Unused, or any other value, leaves destAddress untouched.
            switch (part)
            {
                case AYOLAddressType.Business:
                    if (!String.IsNullOrEmpty(toString(ci.BusinessAddress)))
                    {
                        destAddress.DeliveryAddress = toString(ci.BusinessAddressStreet);
                        if (!String.IsNullOrEmpty(toString(ci.BusinessAddressPostOfficeBox)))
                            destAddress.DeliveryAddress = destAddress.DeliveryAddress + "\r\n" + toString(ci.BusinessAddressPostOfficeBox);
                        destAddress.City = toString(ci.BusinessAddressCity);
                        destAddress.StateProv = toString(ci.BusinessAddressState);
                        destAddress.Country = toString(ci.BusinessAddressCountry);
                        destAddress.Postal = toString(ci.BusinessAddressPostalCode);
                    }
                    break;
                case AYOLAddressType.Home:
                    // Errors reading the home address are shown to the user with their stack trace
                    // and then rethrown, which ends the whole export because DoExport does not
                    // catch them.
                    try
                    {
                        if (!String.IsNullOrEmpty(toString(ci.HomeAddress)))
                        {
                            destAddress.DeliveryAddress = toString(ci.HomeAddressStreet);
                            if (!String.IsNullOrEmpty(toString(ci.HomeAddressPostOfficeBox)))
                                destAddress.DeliveryAddress = destAddress.DeliveryAddress + "\r\n" + toString(ci.HomeAddressPostOfficeBox);
                            destAddress.City = toString(ci.HomeAddressCity);
                            destAddress.StateProv = toString(ci.HomeAddressState);
                            destAddress.Country = toString(ci.HomeAddressCountry);
                            destAddress.Postal = toString(ci.HomeAddressPostalCode);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        var n = MessageBox.Show(ex.Message + " " + ex.StackTrace);
                        throw ex;
                    }
                    break;
                case AYOLAddressType.Other:
                    if (!String.IsNullOrEmpty(toString(ci.OtherAddress)))
                    {
                        destAddress.DeliveryAddress = toString(ci.OtherAddressStreet);
                        if (!String.IsNullOrEmpty(toString(ci.OtherAddressPostOfficeBox)))
                            destAddress.DeliveryAddress = destAddress.DeliveryAddress + "\r\n" + toString(ci.OtherAddressPostOfficeBox);
                        destAddress.City = toString(ci.OtherAddressCity);
                        destAddress.StateProv = toString(ci.OtherAddressState);
                        destAddress.Country = toString(ci.OtherAddressCountry);
                        destAddress.Postal = toString(ci.OtherAddressPostalCode);
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds and saves one AyaNova record from a contact. The record name is the company name,
        /// or the full name when there is no company; if both are empty it returns false and
        /// touches nothing. It returns true otherwise, even when nothing was saved or the target
        /// type matched no case.
        /// </summary>
        private bool doContact(ContactItem ci)
        {
            string AyaNovaObjectName = ci.CompanyName;
            if (String.IsNullOrEmpty(AyaNovaObjectName))
                AyaNovaObjectName = ci.FullName;

            if (String.IsNullOrEmpty(AyaNovaObjectName))
                return false;

            // Relies on DoExport having set _exportObjectType and, for head office and vendor,
            // filled _clientList.
            switch (_exportObjectType)
            {
                case RootObjectTypes.Client:
                    // Clients are found by an AyaNova name search rather than the dictionary, and
                    // a new unsaved client comes back when no name matches.
                    Client c = ObjectLookup.getClient<Client>(AyaNovaObjectName);
                    // Region, zone and contract are overwritten from settings on existing clients
                    // as well as new ones.
                    c.RegionID = Properties.Settings.Default.Region;
                    c.DispatchZoneID = Properties.Settings.Default.Zone;
                    c.ContractID = Properties.Settings.Default.Contract;
                    // Only new records get a contract expiry one year from now and a creation
                    // note, so re-exporting keeps the original values.
                    if (c.IsNew)
                    {
                        c.ContractExpires = DateTime.Now.AddYears(1);
                        c.ContactNotes = "Created new client by outlook export on " + DateTime.Now.ToString();
                    }
                    c.Email = getEmailAddress(ci);
                    c.Notes = toString(ci.Body);
                    c.Phone1 = getPhoneNumber(RootObjectTypes.Client, 1, ci);
                    c.Phone2 = getPhoneNumber(RootObjectTypes.Client, 2, ci);
                    c.Phone3 = getPhoneNumber(RootObjectTypes.Client, 3, ci);
                    c.Phone4 = getPhoneNumber(RootObjectTypes.Client, 4, ci);
                    c.Phone5 = getPhoneNumber(RootObjectTypes.Client, 5, ci);
                    setAddress(AddressTypes.Physical, c.GoToAddress, ci);
                    setAddress(AddressTypes.Delivery, c.MailToAddress, ci);
                    c.Contact = toString(ci.FullName);
                    c.WebAddress = toString(ci.WebPage);

                    // Unchanged or invalid objects are not saved, and no error is raised for them.
                    if (c.IsSavable)
                        c.Save();
                    break;
                case RootObjectTypes.HeadOffice:
                    HeadOffice ho;
                    // Matching is by lowercased name, the same form DoExport stored, so "ACME"
                    // finds an entry stored for "Acme".
                    if (_clientList.ContainsKey(AyaNovaObjectName.ToLower()))
                        ho = HeadOffice.GetItem(_clientList[AyaNovaObjectName.ToLower()]);
                    else
                    {
                        ho = HeadOffice.NewItem();
                        ho.Name = AyaNovaObjectName;
                    }
                    // Head offices get region and contract from settings but no dispatch zone.
                    ho.RegionID = Properties.Settings.Default.Region;
                    ho.ContractID = Properties.Settings.Default.Contract;
                    if (ho.IsNew)
                    {
                        ho.ContractExpires = DateTime.Now.AddYears(1);
                        ho.ContactNotes = "Created new client by outlook export on " + DateTime.Now.ToString();
                    }
                    ho.Email = getEmailAddress(ci);
                    ho.Notes = toString(ci.Body);
                    ho.Phone1 = getPhoneNumber(RootObjectTypes.HeadOffice, 1, ci);
                    ho.Phone2 = getPhoneNumber(RootObjectTypes.HeadOffice, 2, ci);
                    ho.Phone3 = getPhoneNumber(RootObjectTypes.HeadOffice, 3, ci);
                    ho.Phone4 = getPhoneNumber(RootObjectTypes.HeadOffice, 4, ci);
                    ho.Phone5 = getPhoneNumber(RootObjectTypes.HeadOffice, 5, ci);
                    setAddress(AddressTypes.Physical, ho.GoToAddress, ci);
                    setAddress(AddressTypes.Delivery, ho.MailToAddress, ci);
                    ho.Contact = toString(ci.FullName);
                    ho.WebAddress = toString(ci.WebPage);

                    if (ho.IsSavable)
                        ho.Save();
                    break;
                case RootObjectTypes.Vendor:
                    Vendor v;
                    if (_clientList.ContainsKey(AyaNovaObjectName.ToLower()))
                        v = Vendor.GetItem(_clientList[AyaNovaObjectName.ToLower()]);
                    else
                    {
                        v = Vendor.NewItem();
                        v.Name = AyaNovaObjectName;
                    }
                    // The vendor type is reset from settings on every export; vendors get no
                    // region, zone or contract fields.
                    v.VendorType = (VendorTypes)Properties.Settings.Default.VendorType;
                    // Only the note is set for new vendors; there is no contract expiry.
                    if (v.IsNew)                        
                        v.ContactNotes = "Created new client by outlook export on " + DateTime.Now.ToString();
                        
                    v.Email = getEmailAddress(ci);
                    v.Notes = toString(ci.Body);
                    v.Phone1 = getPhoneNumber(RootObjectTypes.Vendor, 1, ci);
                    v.Phone2 = getPhoneNumber(RootObjectTypes.Vendor, 2, ci);
                    v.Phone3 = getPhoneNumber(RootObjectTypes.Vendor, 3, ci);
                    v.Phone4 = getPhoneNumber(RootObjectTypes.Vendor, 4, ci);
                    v.Phone5 = getPhoneNumber(RootObjectTypes.Vendor, 5, ci);
                    setAddress(AddressTypes.Physical, v.GoToAddress, ci);
                    setAddress(AddressTypes.Delivery, v.MailToAddress, ci);
                    v.Contact = toString(ci.FullName);
                    v.WebAddress = toString(ci.WebPage);

                    if (v.IsSavable)
                        v.Save();
                    break;
            }
            return true;
        }

        /// <summary>
        /// Outlook properties may be null; this turns null into "" so the IsNullOrEmpty checks and
        /// AyaNova string fields never see null.
        /// </summary>
        private string toString(object o)
        {
            if (o == null)
                return "";
            return o.ToString();
        }       


    }

    /// <summary>
    /// Finds an AyaNova client, head office or vendor by exact name, or creates a new one when none
    /// matches.
    /// </summary>
    internal class ObjectLookup
    {
        /// <summary>
        /// Chooses the object type from T, searches AyaNova with the name, loads each hit and
        /// returns the first whose Name equals s ignoring case under the current culture. If none
        /// matches, it returns a new, unsaved item with Name set to s, and the caller decides
        /// whether to save it. For any other T, ro stays 0.
        /// </summary>
        public static T getClient<T>(string s)
        {
            T retObj = default(T);
            RootObjectTypes ro = 0;
            if (typeof(T) == typeof(Client))
                ro = RootObjectTypes.Client;
            if (typeof(T) == typeof(HeadOffice))
                ro = RootObjectTypes.HeadOffice;
            if (typeof(T) == typeof(Vendor))
                ro = RootObjectTypes.Vendor;

            // Results are only candidates; each one is loaded in full and its name compared, so a
            // long result list means many fetches.
            SearchResultList srl = SearchResultList.GetPickListForObjectType(s, ro);

            foreach (Guid id in srl.ListPickListID)
            {
                switch (ro)
                {
                    case RootObjectTypes.Client:
                        Client c = Client.GetItem(id);
                        if (c.Name.Equals(s, StringComparison.CurrentCultureIgnoreCase))
                            return (T)(object)c;
                        break;
                    case RootObjectTypes.HeadOffice:
                        HeadOffice h = HeadOffice.GetItem(id);
                        if (h.Name.Equals(s, StringComparison.CurrentCultureIgnoreCase))
                            return (T)(object)h;
                        break;
                    case RootObjectTypes.Vendor:
                        Vendor v = Vendor.GetItem(id);
                        if (v.Name.Equals(s, StringComparison.CurrentCultureIgnoreCase))
                            return (T)(object)v;
                        break;
                }
            }
            // No exact match was found, so a new object is made; it is not saved here.
            switch (ro)
            {
                case RootObjectTypes.Client:
                    Client c = Client.NewItem();
                    c.Name = s;
                    return (T)(object)c;
                case RootObjectTypes.HeadOffice:
                    HeadOffice h = HeadOffice.NewItem();
                    h.Name = s;
                    return (T)(object)h;
                case RootObjectTypes.Vendor:
                    Vendor v = Vendor.NewItem();
                    v.Name = s;
                    return (T)(object)v;
            }
            // Reached only when ro matched none of the three types, returning default(T).
            return retObj;
        }
    }
}
