/*
 * Copies AyaNova client, head office or vendor records into an Outlook contact folder, one contact
 * per record. Save stores the folder, record type, vendor type and id list in fields that the
 * other methods read, and can first replace the id list with every record of that type. It then
 * runs ProcessID for each id. ProcessID loads the record, reuses a contact with the same company
 * name or adds one, and copies the basic fields. SetAddress and SetPhoneNumber then place
 * addresses and phones in the Outlook fields the user settings choose, and the contact is saved. A
 * failure on one id is shown in a message box and the loop moves on.
 */
using System;
using System.Collections.Generic;

using Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;
using GARRATO.AyaNova.BLL;

namespace AyaNovaOL
{
    internal class SaveAsAyaNovaOL
    {
        public SaveAsAyaNovaOL()
        {
        }

        /// <summary>
        /// Target folder for Find and Add. It is set only by Save, so AddContactRetrieveExisting
        /// and ProcessID depend on Save having run first.
        /// </summary>
        private MAPIFolder m_contactFolder;
        /// <summary>
        /// Record type chosen in Save. It drives the switches in ProcessID, SetPhoneNumber and
        /// LoadAllRecordIDs. A value other than Client, HeadOffice or Vendor makes ProcessID do
        /// nothing for every id.
        /// </summary>
        private RootObjectTypes m_otype;
        /// <summary>
        /// Same list object the caller passed to Save, not a copy. When LoadAllRecordIDs runs, it
        /// empties and refills the caller's list too.
        /// </summary>
        private List<Guid> m_ids;
        /// <summary>
        /// Only read by LoadAllRecordIDs, where it filters the vendor list. Other record types
        /// ignore it.
        /// </summary>
        private VendorTypes m_vType;

        /// <summary>
        /// When showingConfig is true, only the given ids are exported, so ids must not be null.
        /// When it is false, ids is replaced by every record of otype.
        /// </summary>
        public bool Save(bool showingConfig, 
            MAPIFolder contactFolder, 
            RootObjectTypes otype, 
            VendorTypes vType, 
            List<Guid> ids)
        {
            Cursor.Current = Cursors.WaitCursor;

            m_contactFolder = contactFolder;
            m_otype = otype;
            m_ids = ids;
            m_vType = vType;

            // Must come after the fields are set, because LoadAllRecordIDs reads m_otype, m_vType
            // and m_ids.
            if(showingConfig == false)
                LoadAllRecordIDs();

            //start the save process - iterate over the id's
            foreach (Guid id in m_ids)
            {
                // Each id has its own try, so one bad record does not stop the rest of the export.
                try
                {
                    ProcessID(id);
                }
                catch (System.Exception ex)
                {
                    // Shows both message and stack trace. The dialog result is not used, and the
                    // loop continues with the next id.
                    DialogResult result=MessageBox.Show("Error:" + ex.Message + "\n" + ex.StackTrace);
                }
            }
            // Returns true even when some or every id failed, because failures are only reported
            // through message boxes.
            return true;
        }

        /// <summary>
        /// Matches on company name only, so renaming a record in AyaNova leads to a new contact on
        /// the next export rather than an update of the old one. If several contacts share a name,
        /// Find returns only the first match.
        /// </summary>
        private ContactItem AddContactRetrieveExisting(string companyName)
        {
            ContactItem myContact=null;
            // Single quotes are doubled so the name cannot end the filter string early. For
            // example, O'Brien Ltd becomes [CompanyName]= 'O''Brien Ltd'. A null companyName
            // throws at Replace.
            myContact = ((ContactItem)m_contactFolder.Items.Find(
                            string.Format(
                                "[CompanyName]= '{0}'", 
                                companyName.Replace("'", "''")
                            )
                        ));

            // Find returns null when no contact matches, and only then is a new one created.
            if (myContact == null)
            {
                // The added contact stays unsaved until the caller calls Save on it, after all
                // fields are filled.
                myContact = ((ContactItem)m_contactFolder.Items.Add(OlItemType.olContactItem));
            }

            return myContact;
        }


        /// <summary>
        /// Any exception while loading or writing a record goes on to the loop in Save, which
        /// reports it and moves on to the next id.
        /// </summary>
        private void ProcessID(Guid id)
        {
            try
            {
                // The three cases follow the same steps and differ only in the business object
                // loaded and the settings SetPhoneNumber consults.
                switch (m_otype)
                {
                    case RootObjectTypes.Client:
                        Client myClient = Client.GetItemNoMRU(id);

                        // The contact is found or created before any field is written, so values
                        // copied here overwrite what Outlook already held for that company.
                        ContactItem contact = AddContactRetrieveExisting(myClient.Name);
                        // CompanyName is written even on an existing contact, so a newly added one
                        // can be found by the same filter on later runs.
                        contact.CompanyName = myClient.Name;
                        contact.Email1Address = myClient.Email;
                        contact.Body = myClient.Notes;
                        contact.FullName = myClient.Contact;
                        contact.WebPage = myClient.WebAddress;

                        //Addresses
                        SetAddress(myClient.MailToAddress, AddressTypes.Mail, contact);
                        // The mail address goes first, then the physical one. If both settings
                        // point to the same Outlook address kind, the physical values overwrite
                        // street, city, state, country and postal code. The PO box and selected
                        // mailing address set from the mail address stay.
                        SetAddress(myClient.GoToAddress, AddressTypes.Physical, contact);

                        //Phone numbers
                        SetPhoneNumber(myClient.Phone1, 1, contact);
                        // Slots 1 to 5 each look up their own setting. If two slots map to the
                        // same Outlook field, the later slot wins. For example, with Phone1 and
                        // Phone2 both set to mobile, Phone2 ends up in MobileTelephoneNumber.
                        SetPhoneNumber(myClient.Phone2, 2, contact);
                        SetPhoneNumber(myClient.Phone3, 3, contact);
                        SetPhoneNumber(myClient.Phone4, 4, contact);
                        SetPhoneNumber(myClient.Phone5, 5, contact);
                        
                        // Commits the contact to the folder. Without this, a contact added by
                        // AddContactRetrieveExisting would not be kept.
                        contact.Save();
                        break;
                    // Same steps as the client case, using head office data and the HeadOffice
                    // phone settings.
                    case RootObjectTypes.HeadOffice:
                        HeadOffice myHeadOffice = HeadOffice.GetItemNoMRU(id);

                        ContactItem contactHO =AddContactRetrieveExisting( myHeadOffice.Name);
                        contactHO.CompanyName = myHeadOffice.Name;
                        contactHO.Email1Address = myHeadOffice.Email;
                        contactHO.Body = myHeadOffice.Notes;
                        contactHO.FullName = myHeadOffice.Contact;
                        contactHO.WebPage = myHeadOffice.WebAddress;

                        //Addresses
                        SetAddress(myHeadOffice.MailToAddress, AddressTypes.Mail, contactHO);
                        SetAddress(myHeadOffice.GoToAddress, AddressTypes.Physical, contactHO);

                        //Phone numbers
                        SetPhoneNumber(myHeadOffice.Phone1, 1, contactHO);
                        SetPhoneNumber(myHeadOffice.Phone2, 2, contactHO);
                        SetPhoneNumber(myHeadOffice.Phone3, 3, contactHO);
                        SetPhoneNumber(myHeadOffice.Phone4, 4, contactHO);
                        SetPhoneNumber(myHeadOffice.Phone5, 5, contactHO);
                        contactHO.Save();
                        break;
                    // Same steps as the client case, using vendor data and the Vendor phone
                    // settings.
                    case RootObjectTypes.Vendor:
                        Vendor myVendor = Vendor.GetItemNoMRU(id);

                        ContactItem contactV = AddContactRetrieveExisting( myVendor.Name);
                        contactV.CompanyName = myVendor.Name;
                        contactV.Email1Address = myVendor.Email;
                        contactV.Body = myVendor.Notes;
                        contactV.FullName = myVendor.Contact;
                        contactV.WebPage = myVendor.WebAddress;

                        //Addresses
                        SetAddress(myVendor.MailToAddress, AddressTypes.Mail, contactV);
                        SetAddress(myVendor.GoToAddress, AddressTypes.Physical, contactV);

                        //Phone numbers
                        SetPhoneNumber(myVendor.Phone1, 1, contactV);
                        SetPhoneNumber(myVendor.Phone2, 2, contactV);
                        SetPhoneNumber(myVendor.Phone3, 3, contactV);
                        SetPhoneNumber(myVendor.Phone4, 4, contactV);
                        SetPhoneNumber(myVendor.Phone5, 5, contactV);
                        contactV.Save();
                        break;
                }
            }
            catch
            {
                // A bare throw keeps the original stack trace, which Save then shows to the user.
                throw;
            }

        }

        private void SetAddress(Address addr, AddressTypes addressType, ContactItem contact)
        {
            // The settings hold integers that are cast to AYOLAddressType. Physical addresses use
            // PhysicalAddressEquals, and anything else uses PostalAddressEquals. A stored value
            // with no matching case leaves the contact unchanged.
            AYOLAddressType addrType = 
                (
                    addressType == AddressTypes.Physical ? 
                    (AYOLAddressType)Properties.Settings.Default.PhysicalAddressEquals : 
                    (AYOLAddressType)Properties.Settings.Default.PostalAddressEquals
                );

            switch (addrType)
            {
                case AYOLAddressType.Unused:
                    break;
                case AYOLAddressType.Business:
                    contact.BusinessAddressStreet = addr.DeliveryAddress;
                    contact.BusinessAddressCity = addr.City;
                    contact.BusinessAddressState = addr.StateProv;
                    contact.BusinessAddressCountry = addr.Country;
                    contact.BusinessAddressPostalCode = addr.Postal;
                    // Only the mail address also fills the PO box with the delivery address and
                    // marks this address as the mailing address. For example, with
                    // PostalAddressEquals set to Business, the mail address fills the business
                    // fields and selects olBusiness.
                    if (addressType == AddressTypes.Mail)
                    {
                        contact.BusinessAddressPostOfficeBox = addr.DeliveryAddress;
                        contact.SelectedMailingAddress = Microsoft.Office.Interop.Outlook.OlMailingAddress.olBusiness;
                    }
                    break;
                case AYOLAddressType.Home:
                    contact.HomeAddressStreet = addr.DeliveryAddress;
                    contact.HomeAddressCity = addr.City;
                    contact.HomeAddressState = addr.StateProv;
                    contact.HomeAddressCountry = addr.Country;
                    contact.HomeAddressPostalCode = addr.Postal;
                    if (addressType == AddressTypes.Mail)
                    {
                        contact.HomeAddressPostOfficeBox = addr.DeliveryAddress;
                        contact.SelectedMailingAddress = Microsoft.Office.Interop.Outlook.OlMailingAddress.olHome;
                    }
                    break;
                case AYOLAddressType.Other:
                    contact.OtherAddressStreet = addr.DeliveryAddress;
                    contact.OtherAddressCity = addr.City;
                    contact.OtherAddressState = addr.StateProv;
                    contact.OtherAddressCountry = addr.Country;
                    contact.OtherAddressPostalCode = addr.Postal;
                    if (addressType == AddressTypes.Mail)
                    {
                        contact.OtherAddressPostOfficeBox = addr.DeliveryAddress;
                        contact.SelectedMailingAddress = Microsoft.Office.Interop.Outlook.OlMailingAddress.olOther;
                    }
                    break;
            }
        }

        /// <summary>
        /// phoneNumber is the AyaNova slot from 1 to 5, and phone is written as given, so an empty
        /// string is still assigned to the chosen field.
        /// </summary>
        private void SetPhoneNumber(string phone, int phoneNumber, ContactItem contact)
        {
            // This default applies when m_otype is none of the three types or phoneNumber is
            // outside 1 to 5.
            AYOLPhoneNumberType phoneType = AYOLPhoneNumberType.BusinessTelephoneNumber;

            // The setting is picked by record type and slot. For example, a Vendor with slot 3
            // reads VendorPhone3. If that setting holds the mobile value, phone goes to
            // MobileTelephoneNumber.
            switch (m_otype)
            {
                case RootObjectTypes.Client:
                    switch (phoneNumber)
                    {
                        case 1:
                            phoneType=(AYOLPhoneNumberType) Properties.Settings.Default.ClientPhone1;
                            break;
                            
                        case 2:
                            phoneType=(AYOLPhoneNumberType) Properties.Settings.Default.ClientPhone2;
                            break;
                        case 3:
                            phoneType=(AYOLPhoneNumberType) Properties.Settings.Default.ClientPhone3;
                            break;
                        case 4:
                            phoneType=(AYOLPhoneNumberType) Properties.Settings.Default.ClientPhone4;
                            break;
                        case 5:
                            phoneType=(AYOLPhoneNumberType) Properties.Settings.Default.ClientPhone5;
                            break;
                    }
                    break;
                case RootObjectTypes.HeadOffice:
                    switch (phoneNumber)
                    {
                        case 1:
                            phoneType = (AYOLPhoneNumberType)Properties.Settings.Default.HeadOfficePhone1;
                            break;
                        case 2:
                            phoneType = (AYOLPhoneNumberType)Properties.Settings.Default.HeadOfficePhone2;
                            break;
                        case 3:
                            phoneType = (AYOLPhoneNumberType)Properties.Settings.Default.HeadOfficePhone3;
                            break;
                        case 4:
                            phoneType = (AYOLPhoneNumberType)Properties.Settings.Default.HeadOfficePhone4;
                            break;
                        case 5:
                            phoneType = (AYOLPhoneNumberType)Properties.Settings.Default.HeadOfficePhone5;
                            break;
                    }

                    break;
                case RootObjectTypes.Vendor:
                    switch (phoneNumber)
                    {
                        case 1:
                            phoneType=(AYOLPhoneNumberType)Properties.Settings.Default.VendorPhone1;
                            break;
                        case 2:
                            phoneType = (AYOLPhoneNumberType)Properties.Settings.Default.VendorPhone2;
                            break;
                        case 3:
                            phoneType = (AYOLPhoneNumberType)Properties.Settings.Default.VendorPhone3;
                            break;
                        case 4:
                            phoneType = (AYOLPhoneNumberType)Properties.Settings.Default.VendorPhone4;
                            break;
                        case 5:
                            phoneType = (AYOLPhoneNumberType)Properties.Settings.Default.VendorPhone5;
                            break;
                    }

                    break;
            }

            // A setting value with no matching case, like Unused, writes nothing, so the contact
            // keeps whatever that field already held.
            switch(phoneType)
            {
                case AYOLPhoneNumberType.Unused:
                    break;
                            case AYOLPhoneNumberType.AssistantTelephoneNumber:
                                contact.AssistantTelephoneNumber = phone;
                            break;
                            case AYOLPhoneNumberType.Business2TelephoneNumber:
                        contact.Business2TelephoneNumber = phone;
                            break;
                            case AYOLPhoneNumberType.BusinessFaxNumber:
                                contact.BusinessFaxNumber = phone;
                            break;
                            case AYOLPhoneNumberType.BusinessTelephoneNumber:
                                contact.BusinessTelephoneNumber = phone;
                            break;
                            case AYOLPhoneNumberType.CallbackTelephoneNumber:
                                contact.CallbackTelephoneNumber = phone;
                            break;
                            case AYOLPhoneNumberType.CarTelephoneNumber:
                                contact.CarTelephoneNumber = phone;
                            break;
                            case AYOLPhoneNumberType.CompanyMainTelephoneNumber:
                                contact.CompanyMainTelephoneNumber = phone;
                            break;
                            case AYOLPhoneNumberType.Home2TelephoneNumber:
                                contact.Home2TelephoneNumber = phone;
                            break;
                            case AYOLPhoneNumberType.HomeFaxNumber:
                                contact.HomeFaxNumber = phone;
                            break;
                            case AYOLPhoneNumberType.HomeTelephoneNumber:
                                contact.HomeTelephoneNumber = phone;
                            break;
                            case AYOLPhoneNumberType.MobileTelephoneNumber:
                                contact.MobileTelephoneNumber = phone;
                            break;
                            case AYOLPhoneNumberType.OtherFaxNumber:
                                contact.OtherFaxNumber = phone;
                            break;
                            case AYOLPhoneNumberType.OtherTelephoneNumber:
                                contact.OtherTelephoneNumber = phone;
                            break;
                            case AYOLPhoneNumberType.PagerNumber:
                                contact.PagerNumber = phone;
                            break;
                            case AYOLPhoneNumberType.PrimaryTelephoneNumber:
                                contact.PrimaryTelephoneNumber = phone;
                            break;
                            case AYOLPhoneNumberType.RadioTelephoneNumber:
                                contact.RadioTelephoneNumber = phone;
                            break;
                            case AYOLPhoneNumberType.TelexNumber:
                                contact.TelexNumber = phone;
                            break;
                        case AYOLPhoneNumberType.TTYTDDTelephoneNumber:
                                contact.TTYTDDTelephoneNumber = phone;
                            break;
                        case AYOLPhoneNumberType.ISDNNumber:
                            contact.ISDNNumber = phone;
                            break;
                    }
        }

        /// <summary>
        /// Fills m_ids with every record of m_otype. Save calls it only when showingConfig is
        /// false.
        /// </summary>
        private void LoadAllRecordIDs()
        {
            // Save may pass a null list. In that case a new list is made, and the caller's
            // reference is not changed.
            if(m_ids == null)
                m_ids=new List<Guid>();

            // Clears the shared list, so any ids the caller passed are discarded and the caller
            // sees the full list afterwards.
            m_ids.Clear();

            switch (m_otype)
            {
                case RootObjectTypes.Client:
                    ClientPickList pickList = ClientPickList.GetList(true);
                    foreach (ClientPickList.ClientPickListInfo info in pickList)
                    {
                        m_ids.Add(info.ID);
                    }
                    break;
                case RootObjectTypes.HeadOffice:
                    // Head offices come from a generic name/value list rather than a pick list.
                    // Its keys hold the ids as strings.
                    GenericNVList headOfficeNames=GenericNVList.GetList(
                        "DataPortal_OLSaveAsGetList",
                        "DataPortal_OLSaveAsGetListCount",
                        "pHeadOffice",
                        true,
                        false,
                        true);

                    foreach (System.Collections.DictionaryEntry entry in headOfficeNames.BindableList)
                    {
                        // A key that is not in Guid format throws here. Because LoadAllRecordIDs
                        // runs outside the per-id try in Save, that exception leaves Save.
                        m_ids.Add(new Guid(entry.Key.ToString()));
                    }
                    break;
                case RootObjectTypes.Vendor:
                    // Only vendors of the type passed to Save are collected. An unknown record
                    // type leaves the list empty, so Save processes nothing.
                    VendorPickList vListPicker = VendorPickList.GetList(m_vType);
                    foreach (VendorPickList.VendorPickListInfo info2 in vListPicker)
                    {
                        m_ids.Add(info2.ID);
                    }
                    break;
            }
            

        }

    }
}
