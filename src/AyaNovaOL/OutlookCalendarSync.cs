/*
 * Mirrors the current user's AyaNova schedule for the coming year into a dedicated Outlook
 * calendar subfolder. SyncAppointments first reads the AyaNova-tagged items already in that
 * folder. These are recognised by a text user property holding the source object's type and ID,
 * and each gets a SHA256 hash of its subject, location, start, end and body. It then turns AyaNova
 * appointment list entries into AppointmentStruct values hashed the same way through
 * FillAppointmentStruct. Outlook items whose hash has no match are deleted, new entries whose hash
 * already exists are dropped, and the rest are saved as new appointments. The folder handle and
 * the client text cache are built lazily during a run and released in SyncAppointments' finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using GARRATO.AyaNova.BLL;
using Microsoft.Office.Interop.Outlook;
using System.Security.Cryptography;
namespace AyaNovaOL
{
    /// <summary>
    /// Holds the Outlook application, the localized text table and per-run state. Construct it once
    /// and call SyncAppointments; the other public members are used by that run.
    /// </summary>
    class OutlookCalendarSync
    {
        #region Fields
        /// <summary>
        /// Matched as a substring of folder paths under the default calendar, and used as the name
        /// of a new calendar subfolder when nothing matches.
        /// </summary>
        private static readonly string CalendarFolderName = StringTable.Get(2008);
        /// <summary>
        /// Name of the text user property that marks an Outlook item as AyaNova-made. Its value is
        /// the TypeAndID string of the source object, and deletion looks items up by that string.
        /// </summary>
        private static readonly string SourceInfoPropertyName = StringTable.Get(2226);
        /// <summary>
        /// Format for Start and End in both hash builders. Both must format dates the same way, or
        /// every existing item would hash differently and be deleted and recreated.
        /// </summary>
        private static readonly string HashDateFormat = StringTable.Get(2655);
        /// <summary>
        /// Joins the client name, address and contact text in PhoneBook, a followed record name and
        /// the notes of a schedule marker, and entries in the debug listings.
        /// </summary>
        private static readonly string Separator = StringTable.Get(28);

        private Microsoft.Office.Interop.Outlook.Application _hostApplication;
        private LocalizedTextTable _localTextTable;
        private MAPIFolder _outlookMyCalendarFolder;
        private string _locationWorkorderService;
        private string _locationScheduleMarker;
        /// <summary>
        /// Per-run cache from client ID to the text built by PhoneBook. It is created on first use
        /// and cleared and nulled in SyncAppointments' finally block.
        /// </summary>
        private Dictionary<Guid, string> _hashAyanovaUsers;
        /// <summary>
        /// Set only by SyncAppointments at the start of each run; every ShowMessageBox call checks
        /// it.
        /// </summary>
        private bool _debug;
        #endregion

        #region Constructor
        /// <summary>
        /// Only stores the two dependencies; no Outlook call is made until a folder or localized
        /// text is first needed.
        /// </summary>
        public OutlookCalendarSync(Microsoft.Office.Interop.Outlook.Application hostApplication, LocalizedTextTable localTextTable)
        {
            _hostApplication = hostApplication;
            _localTextTable = localTextTable;
        }
        #endregion
#region Construction Properties
    public LocalizedTextTable LocalTextTable {
            get { return _localTextTable; }
        }
    public Microsoft.Office.Interop.Outlook.Application HostApplication {
            get { return _hostApplication; }
        }
    #endregion
    #region Private Properties
    /// <summary>
    /// Lazily resolves the target folder. It first searches the default calendar tree for a folder
    /// whose path contains CalendarFolderName, and otherwise adds a calendar subfolder with that
    /// name. The handle is cached until SyncAppointments releases and nulls it, so every run looks
    /// the folder up again.
    /// </summary>
    public MAPIFolder OutlookMyCalendarFolder
        {
            get
            {
                if (_outlookMyCalendarFolder == null)
                {
                    //find if there is an ayanova folder
                    if (_debug)
                        ShowMessageBox("Getting OutlookMyCalendarFolder");
                    // The search starts at the default calendar itself, so that folder is returned
                    // when its own path already contains the name.
                    _outlookMyCalendarFolder = GetIfFolderIsAvailable(OlDefaultFolders.olFolderCalendar, CalendarFolderName);

                    //if null create one
                    if (_outlookMyCalendarFolder == null)
                    {
                        if (_debug)
                            ShowMessageBox("Creating Ayanova folder");
                        // The namespace, default folder and Folders collection are only needed to
                        // create the subfolder and are released right after it exists. The new
                        // folder stays referenced by the field.
                        Microsoft.Office.Interop.Outlook.NameSpace ns = HostApplication.GetNamespace("MAPI");
                        MAPIFolder defCalendarFolder = ns.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar);
                        Folders calendarSubFolders = defCalendarFolder.Folders;
                        _outlookMyCalendarFolder = calendarSubFolders.Add(CalendarFolderName, Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar);
                        _outlookMyCalendarFolder.Description = "AyaNova Workorder Services";
                        //cleanup
                        Util.ReleaseComObject(calendarSubFolders);
                        calendarSubFolders = null;
                        Util.ReleaseComObject(defCalendarFolder);
                        defCalendarFolder = null;
                        Util.ReleaseComObject(ns);
                        ns = null;
                    }
                }
                return _outlookMyCalendarFolder;
            }
        }

        /// <summary>
        /// Localized location for schedule marker appointments, looked up once per instance.
        /// Location is part of the hash, so a change in this text makes every marker item look
        /// changed on the next run.
        /// </summary>
        public string LocationSheduleMarker
        {
            get
            {
                if (_locationScheduleMarker == null)
                    _locationScheduleMarker = LocalTextTable.GetLocalizedText(StringTable.Get(2481));
                return _locationScheduleMarker;
            }
        }

        /// <summary>
        /// Localized location for workorder service appointments, cached like the marker location.
        /// It feeds the hash the same way, so changing it causes every service item to be deleted
        /// and recreated.
        /// </summary>
        public string LocationWorkorderService
        {
            get
            {
                if (_locationWorkorderService == null)
                    _locationWorkorderService = LocalTextTable.GetLocalizedText(StringTable.Get(2514));
                return _locationWorkorderService;
            }
        }
        #endregion


        #region Private Methods

        /// <summary>
        /// Delete an appointment from outlook calendar
        /// </summary>
        /// <param name="DeleteMe"></param>
        public void DeleteAppointmentFromOutlookCalendar(TypeAndID DeleteMe)
        {
            // Scans the folder for the first item whose source-info property text equals
            // DeleteMe's text, deletes it, and throws ApplicationException when no item matches.
            // SyncAppointments calls this for each stale item and does not catch the exception.
            Microsoft.Office.Interop.Outlook.AppointmentItem RetVal = null;

            bool breakOut = false;

            //Get all items in calendar
            Items calendarItems = OutlookMyCalendarFolder.Items;

            // Outlook Items collections are 1-based, hence the i + 1 index.
            for (int i = 0; i < calendarItems.Count; i++)
            {
                // Every item in the folder must be an AppointmentItem, otherwise this cast throws.
                Microsoft.Office.Interop.Outlook.AppointmentItem TestMe = (Microsoft.Office.Interop.Outlook.AppointmentItem)calendarItems[i + 1];
                Microsoft.Office.Interop.Outlook.UserProperties props = TestMe.UserProperties;
                if (props != null)
                {
                    if (props.Count > 0)
                    {
                        Microsoft.Office.Interop.Outlook.UserProperty sourceObjectTypeProp = props[SourceInfoPropertyName];
                        if (sourceObjectTypeProp != null)
                        {
                            if (sourceObjectTypeProp.Value.ToString() == DeleteMe.ToString())
                            {
                                RetVal = TestMe;
                                breakOut = true;
                            }
                            Util.ReleaseComObject(sourceObjectTypeProp);
                            sourceObjectTypeProp = null;
                        }
                    }
                    Util.ReleaseComObject(props);
                    props = null;
                }
                // The matching item is not released here because RetVal still refers to it; it is
                // released after Delete below.
                if (breakOut)
                    break;
                Util.ReleaseComObject(TestMe);
                TestMe = null;
            }

            Util.ReleaseComObject(calendarItems);
            calendarItems = null;

            if (RetVal != null)
            {
                RetVal.Delete();
                Util.ReleaseComObject(RetVal);
                RetVal = null;
            }
            else
                throw new System.ApplicationException(string.Concat(StringTable.Get(2276), DeleteMe.ToString(), StringTable.Get(2436)));
        }
        /// <summary>
        /// From a pseudoAppointmentInfo, write the appointment to the outlook calendar
        /// </summary>
        /// <param name="ApptInfo"></param>
        public void SaveAppointmentToOutlookCalendar(AppointmentStruct ApptInfo)
        {
            // Adds a new appointment to the folder, tags it with the source-info property so later
            // runs can recognise and delete it, copies the struct's fields, and saves it with no
            // reminder.
            Microsoft.Office.Interop.Outlook.Items calendarItems = OutlookMyCalendarFolder.Items;
            Microsoft.Office.Interop.Outlook.AppointmentItem calendarEntry = default(Microsoft.Office.Interop.Outlook.AppointmentItem);
            calendarEntry = (Microsoft.Office.Interop.Outlook.AppointmentItem)calendarItems.Add(Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem);
            Microsoft.Office.Interop.Outlook.UserProperties props = calendarEntry.UserProperties;
            // The third argument false adds the property to this item only, not to the folder's
            // field list. The stored value is what DeleteAppointmentFromOutlookCalendar compares
            // and what ReadAppointmentFromCalendar parses back.
            Microsoft.Office.Interop.Outlook.UserProperty sourceInfoProp = props.Add(SourceInfoPropertyName, Microsoft.Office.Interop.Outlook.OlUserPropertyType.olText, false, null);
            sourceInfoProp.Value = ApptInfo.SourceObjectInfo.ToString();
            calendarEntry.Subject = ApptInfo.Subject;
            calendarEntry.Location = ApptInfo.Location;
            calendarEntry.Start = ApptInfo.Start;
            calendarEntry.End = ApptInfo.End;
            calendarEntry.Body = ApptInfo.Body;
            // FillAppointmentStruct sets AvailableTime to true for workorder services, which show
            // as busy, and to false for schedule markers, which show as tentative.
            if(ApptInfo.AvailableTime)
                calendarEntry.BusyStatus = Microsoft.Office.Interop.Outlook.OlBusyStatus.olBusy;
            else
                calendarEntry.BusyStatus = Microsoft.Office.Interop.Outlook.OlBusyStatus.olTentative;
            calendarEntry.ReminderSet = false;
            calendarEntry.Save();
            Util.ReleaseComObject(sourceInfoProp);
            sourceInfoProp = null;
            Util.ReleaseComObject(props);
            props = null;
            Util.ReleaseComObject(calendarEntry);
            calendarEntry = null;
            Util.ReleaseComObject(calendarItems);
            calendarItems = null;
        }
        /// <summary>
        /// Client name, address and primary contact info, cached per client
        /// </summary>
        /// <param name="clientID"></param>
        /// <returns></returns>
        public string PhoneBook(Guid clientID)
        {
            // Builds the client's name, go-to address and primary contact text joined by
            // Separator, and caches it by client ID. A second service for the same client in the
            // same run reuses the string without another lookup.
            if (_hashAyanovaUsers == null)
                _hashAyanovaUsers = new Dictionary<Guid, string>();
            if (!_hashAyanovaUsers.ContainsKey(clientID))
            {
                Client c = Client.GetItemNoMRU(clientID);
                StringBuilder sb = new StringBuilder();
                sb.Append(c.Name);
                sb.Append(Separator);
                sb.Append(c.GoToAddress.FullAddress);
                sb.Append(Separator);
                sb.Append(c.GetPrimaryContactDefaultContactInfo());
                _hashAyanovaUsers.Add(clientID, sb.ToString());
            }
            return _hashAyanovaUsers[clientID];
        }
        /// <summary>
        /// From an appointmentlist item get a pseudoAppointmentInfo item
        /// </summary>
        /// <param name="ApptListItem"></param>
        /// <returns></returns>
        public AppointmentStruct FillAppointmentStruct(AppointmentList.AppointmentListInfo ApptListItem)
        {
            // Converts one AyaNova list entry into an AppointmentStruct and hashes it. Schedule
            // markers take their subject and notes from the marker record, and every other source
            // type is handled as a workorder service.
            AppointmentStruct RetVal = new AppointmentStruct();
            if (ApptListItem.SourceObjectType == RootObjectTypes.ScheduleMarker)
            {
                // The marker is loaded from its own ID, but start and end come from the list
                // entry.
                ScheduleMarker sm1 = ScheduleMarker.GetItem(ApptListItem.SourceObjectID);
                RetVal.Subject = sm1.Name;
                RetVal.Location = LocationSheduleMarker;
                RetVal.Start = ApptListItem.StartDateTime;
                RetVal.End = ApptListItem.EndDateTime;
                RetVal.AvailableTime = false;
                string SM1AttachedObjectName = "";
                // When the marker follows another record, that record's name plus Separator comes
                // before the notes. An empty FollowID leaves the body as just the notes.
                if (sm1.FollowID != System.Guid.Empty)
                    SM1AttachedObjectName = string.Concat(NameFetcher.GetItem(new TypeAndID(sm1.FollowType, sm1.FollowID)).RecordName, Separator);
                RetVal.Body = string.Concat(SM1AttachedObjectName, sm1.Notes);
                RetVal.SourceObjectInfo = new TypeAndID(RootObjectTypes.ScheduleMarker, ApptListItem.SourceObjectID);
            }
            else
            {//workorder service
             //Note:
             //* In the subject line & body/notes a more minimal info is displayed by design and user request, all info except date available in preview pane
             //* Date NOT added to appointment subject & body

                //WO: Get workorder number, client name and raw text
                WorkorderServiceList.WorkorderServiceListInfo wo = WorkorderServiceList.GetListForSingleItem(ApptListItem.WorkorderID)[0];

                // Takes element 0 of the single-item list loaded from the list entry's
                // WorkorderID, so that list must return at least one row. The subject is the
                // service number, a joiner from the string table and the client's display text.
                RetVal.Subject = string.Concat(ApptListItem.ServiceNumber.ToString(), StringTable.Get(2571), wo.LT_O_Client.Display);
                RetVal.Location = LocationWorkorderService;
                RetVal.Start = ApptListItem.StartDateTime;
                RetVal.End = ApptListItem.EndDateTime;
                RetVal.AvailableTime= true;                
                // The body is the list entry's subject, a joiner from the string table and the
                // cached client text from PhoneBook.
                RetVal.Body = string.Concat(ApptListItem.Subject, StringTable.Get(2574), PhoneBook(wo.LT_O_Client.Value));
                // Keeps the list entry's own source type and ID, which become the item's
                // source-info property when it is saved.
                RetVal.SourceObjectInfo = new TypeAndID(ApptListItem.SourceObjectType, ApptListItem.SourceObjectID);
            }


            //Hash of subject+location+start+end+body so that this automation can:
            //1) Skip appointments that already exist in the calendar unchanged
            //2) Easily find out if any appointments are NOT in the create list =they are old or changed and need to be removed from calendar
            StringBuilder HashMe = new StringBuilder();
            // Field order and date format here must match ReadAppointmentFromCalendar exactly,
            // because SyncAppointments compares the two hashes by plain string equality.
            HashMe.Append(RetVal.Subject);
            HashMe.Append(RetVal.Location);
            HashMe.Append(RetVal.Start.ToString(HashDateFormat));
            HashMe.Append(RetVal.End.ToString(HashDateFormat));
            HashMe.Append(RetVal.Body);
            RetVal.Hash = HashText(HashMe.ToString());
            return RetVal;
        }
        /// <summary>
        /// Get the handle to the named outlook MAPIFolder under a default folder
        /// </summary>
        /// <param name="folderString"></param>
        /// <returns></returns>
        public MAPIFolder GetIfFolderIsAvailable(OlDefaultFolders defaultFolder, string folderString)
        {
            // Opens the MAPI namespace and the requested default folder, then searches that
            // folder's tree for folderString. It returns the match or null.
            Microsoft.Office.Interop.Outlook.NameSpace ns = HostApplication.GetNamespace("MAPI");
            MAPIFolder defaultCalendarFolder = ns.GetDefaultFolder(defaultFolder);
            MAPIFolder myCalendarFolder = GetFolderFromPath(defaultCalendarFolder, folderString);
            // The default folder is released only when it is not the folder being returned, so the
            // caller's handle stays usable.
            if (myCalendarFolder != defaultCalendarFolder)
                Util.ReleaseComObject(defaultCalendarFolder);
            if (ns != null)
            {
                Util.ReleaseComObject(ns);
                ns = null;
            }
            return myCalendarFolder;
        }
        /// <summary>
        /// recursive call to find a named folder in an Outlook MAPIFolder directory structure
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public MAPIFolder GetFolderFromPath(MAPIFolder parent, string folderPath)
        {
            // Depth-first search that matches when folderPath occurs anywhere in a folder's full
            // path, so the first match in Outlook's folder order wins. For example, a search for
            // "Jobs" would match "\\Mailbox\\Calendar\\Jobs" and also any deeper path that
            // contains "Jobs".
            if (parent.FolderPath.Contains(folderPath))
            { return parent; }

            // If we did not find it, let's go deeper
            Folders subFolders = parent.Folders;
            for (int i = 0; i < subFolders.Count; i++)
            {
                // Outlook Folders collections are 1-based, hence the i + 1 index.
                MAPIFolder subFolder = subFolders[i + 1];
                MAPIFolder tempFolder = GetFolderFromPath(subFolder, folderPath);
                // On a hit, subFolder is not released because it, or one of its descendants, is
                // the folder being returned. Only the collection is released.
                if (tempFolder != null) { Util.ReleaseComObject(subFolders); subFolders = null; return tempFolder; }
                Util.ReleaseComObject(subFolder);
                subFolder = null;
            }
            Util.ReleaseComObject(subFolders);
            subFolders = null;
            return null;
        }
        /// <summary>
        /// read the source object info and hash of an ayanova appointment in the outlook calendar
        /// </summary>
        private ExistingAppointmentStruct ReadAppointmentFromCalendar(AppointmentItem item)
        {
            // Returns a Nothing type, an empty Guid and an empty hash for a null item or an item
            // with an empty EntryID, such as an unsaved one.
            ExistingAppointmentStruct RetVal = new ExistingAppointmentStruct();

            RetVal.Hash = "";
            RetVal.SourceObjectInfo = new TypeAndID(RootObjectTypes.Nothing, System.Guid.Empty);
            if (item == null) { return RetVal; }
            if (string.IsNullOrEmpty(item.EntryID)) { return RetVal; }

            UserProperties props = item.UserProperties;
            // The caller checks that this property exists before calling, so it is used here
            // without a null check.
            UserProperty sourceInfoProp = props[SourceInfoPropertyName];

            // Rebuilds the TypeAndID by calling a public static method of TypeAndID with the
            // stored text as its only argument. The method name comes from the string table.
            RetVal.SourceObjectInfo = (TypeAndID)typeof(TypeAndID).InvokeMember(StringTable.Get(2680),
                BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null,
                new object[] { sourceInfoProp.Value.ToString() });
            StringBuilder HashMe = new StringBuilder();
            // The hash is read from the live Outlook fields. If a user edits a synced item in
            // Outlook, the hash no longer matches, so the item is deleted and recreated from
            // AyaNova.
            HashMe.Append(item.Subject);
            HashMe.Append(item.Location);
            HashMe.Append(item.Start.ToString(HashDateFormat));
            HashMe.Append(item.End.ToString(HashDateFormat));
            HashMe.Append(item.Body);
            //hash(subject+location+start+end+body) so that this automation can:
            //1) Skip appointments that already exist in the calendar unchanged
            //2) Easily find out if any appointments are NOT in the create list =they are old or changed and need to be removed from calendar
            RetVal.Hash = HashText(HashMe.ToString());
            Util.ReleaseComObject(sourceInfoProp);
            sourceInfoProp = null;
            Util.ReleaseComObject(props);
            props = null;
            return RetVal;
        }
        /// <summary>
        /// Returns the hex encoded SHA256 hash of some text
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string HashText(string text)
        {
            // Hashes the UTF-8 bytes of the text. The 32-byte result formats as "3F-A0-..." and
            // loses its hyphens, giving 64 uppercase hex characters.
            SHA256 sha256 = new SHA256Managed();
            System.Text.UTF8Encoding UE = new System.Text.UTF8Encoding();
            byte[] hashBytes = sha256.ComputeHash(UE.GetBytes(text));
            return BitConverter.ToString(hashBytes).Replace("-","");
        }
        /// <summary>
        /// Shows a modal box only in debug mode, which halts the sync until it is closed; the
        /// result is not used.
        /// </summary>
        private void ShowMessageBox(string message)
        {
            if (_debug)
            {
                DialogResult BoxResults = MessageBox.Show(message);
            }
        }
        #endregion


        #region public api
        /// <summary>
        /// Runs one full sync. The folder handle and client cache are always released in finally,
        /// even when a step throws, and any exception is passed on to the caller.
        /// </summary>
        public void SyncAppointments(bool debugging)
        {
            _debug = debugging;
            // The window starts one minute before now, and the AyaNova query covers one year from
            // that point. Only Outlook items inside this window are compared, so older items are
            // never deleted.
            DateTime StartRange = DateTime.Now.AddMinutes(-1);

            if (_debug) ShowMessageBox("OutLook Sync: Looking at existing AyaNova calendar\r\n" +
                StartRange.ToString() + " through:" + StartRange.AddYears(1).ToString() + StringTable.Get(2772));

            List<ExistingAppointmentStruct> ExistingAppointments = new List<ExistingAppointmentStruct>();
            List<AppointmentStruct> CreateAppointments = new List<AppointmentStruct>();
            AppointmentList AList = null;
            try
            {
                if (_debug) { ShowMessageBox(StringTable.Get(2779)); }
                //***
                //GET EXISTING APPOINTMENTS FROM OUTLOOK AS LIST
                //***

                //we need to know what calendar appointments already exist so we can
                //1) create only new appointments and skip those that exist
                //2) remove any calendar items that are no longer in the AyaNova calendar
                Items existingCalendarEntries = OutlookMyCalendarFolder.Items;
                // Outlook Items collections are 1-based, hence the i + 1 index.
                for (int i = 0; i < existingCalendarEntries.Count; i++)
                {
                    Microsoft.Office.Interop.Outlook.AppointmentItem tempEntry = (Microsoft.Office.Interop.Outlook.AppointmentItem)existingCalendarEntries[i + 1];
                    // An item counts as existing if it starts or ends after StartRange, so an
                    // appointment still in progress is included.
                    DateTime tempStart = tempEntry.Start;
                    DateTime tempEnd = tempEntry.End;

                    //only care about future items
                    if ((tempStart > StartRange) || (tempEnd > StartRange))
                    {
                        //Check everything is not null as a calendar entry can be anything in an Outlook calendar folder
                        UserProperties props = tempEntry.UserProperties;
                        if (props != null)
                        {
                            if (props.Count > 0)
                            {
                                UserProperty sourceInfoProp = props[SourceInfoPropertyName];
                                if (sourceInfoProp != null)
                                {
                                    // Only items carrying the source-info property are collected.
                                    // Other appointments in the folder are left untouched by every
                                    // later step.
                                    ExistingAppointments.Add(ReadAppointmentFromCalendar(tempEntry));
                                    Util.ReleaseComObject(sourceInfoProp);
                                    sourceInfoProp = null;
                                }
                            }
                            Util.ReleaseComObject(props);
                            props = null;
                        }
                    }
                    Util.ReleaseComObject(tempEntry);
                    tempEntry = null;
                }
                Util.ReleaseComObject(existingCalendarEntries);
                existingCalendarEntries = null;

                if (_debug) ShowMessageBox(ExistingAppointments.Count.ToString() + StringTable.Get(2892));

                if (_debug) { ShowMessageBox(StringTable.Get(3044)); }
                //***
                //GET APPOINTMENTS FROM AYANOVA CALENDAR AS A LIST
                //***
                AList = AppointmentList.GetList(StartRange, StartRange.AddYears(1), User.CurrentThreadUserID);
                //***
                //GET ALL SCHEDULABLE USERS FOR USE LATER
                //***
                //needed to determine if a schedule marker applies to the current user
                UserListScheduleable sUsers = UserListScheduleable.GetList();

                //***
                //MAKE ALL AYANOVA CALENDAR ITEMS INTO OUTLOOK APPOINTMENTS
                //***
                foreach (AppointmentList.AppointmentListInfo item in AList)
                {
                    // Source types other than workorder services and schedule markers are ignored
                    // and never reach Outlook.
                    switch (item.SourceObjectType)
                    {
                        // Services are already filtered by the current user ID in the
                        // AppointmentList query, so they are all kept.
                        case RootObjectTypes.WorkorderService:
                            //these are always added
                            CreateAppointments.Add(FillAppointmentStruct(item));
                            break;
                        case RootObjectTypes.ScheduleMarker:
                            //add it only if it applies to everyone, the current user, or the current user's region, dispatch zone or group
                            switch (item.AppliesToObjectType)
                            {
                                // Global markers apply to everyone.
                                case RootObjectTypes.Global:
                                    CreateAppointments.Add(FillAppointmentStruct(item));
                                    break;
                                // Only the current user's row matters, and the loop stops after
                                // it. The marker is kept when the marker targets the default
                                // region, when the user is in the default region, or when the
                                // regions are equal. For example, a user in region A sees markers
                                // for the default region and for A, but not for region B.
                                case RootObjectTypes.Region:
                                    foreach (UserListScheduleable.UserListScheduleableInfo userli in sUsers)
                                    {
                                        if (userli.ID == User.CurrentThreadUserID)
                                        {
                                            //region case
                                            if (item.AppliesToObjectID == Region.DefaultRegionID)
                                            {
                                                CreateAppointments.Add(FillAppointmentStruct(item));
                                            }
                                            else if (userli.RegionID == Region.DefaultRegionID)
                                            {
                                                CreateAppointments.Add(FillAppointmentStruct(item));
                                            }
                                            else if (userli.RegionID == item.AppliesToObjectID)
                                            {
                                                CreateAppointments.Add(FillAppointmentStruct(item));
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                // A user-targeted marker is kept only when it names the current
                                // user.
                                case RootObjectTypes.User:
                                    if (item.AppliesToObjectID == User.CurrentThreadUserID)
                                    {
                                        CreateAppointments.Add(FillAppointmentStruct(item));
                                    }
                                    break;
                                // Kept only when the current user's dispatch zone equals the
                                // marker's target zone.
                                case RootObjectTypes.DispatchZone:
                                    //dispatch zone case
                                    foreach (GARRATO.AyaNova.BLL.UserListScheduleable.UserListScheduleableInfo userli in sUsers)
                                    {
                                        if (userli.ID == User.CurrentThreadUserID)
                                        {
                                            if (userli.DispatchZoneID == item.AppliesToObjectID)
                                            {
                                                CreateAppointments.Add(FillAppointmentStruct(item));
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                // Loads the group's member list and keeps the marker only if the
                                // current user is a member.
                                case RootObjectTypes.ScheduleableUserGroup:
                                    //staffgroup case
                                    //get the group object ids and see if it contains the user
                                    ScheduleableUserGroupUsersList slist = ScheduleableUserGroupUsersList.GetList(item.AppliesToObjectID);
                                    foreach (UserListScheduleable.UserListScheduleableInfo userli in sUsers)
                                    {
                                        if (userli.ID == User.CurrentThreadUserID)
                                        {
                                            if (slist.Contains(userli.ID))
                                            {
                                                CreateAppointments.Add(FillAppointmentStruct(item));
                                            }
                                            break;
                                        }
                                    }
                                    break;
                            }
                            break;
                    }
                }

                if (_debug) { ShowMessageBox(CreateAppointments.Count.ToString() + StringTable.Get(3238)); }
                if (_debug) { ShowMessageBox(StringTable.Get(3339)); }

                //***
                //REMOVE ANY OUTLOOK APPOINTMENTS THAT ARE CHANGED OR DELETED IN AYANOVA BY COMPARING HASHES
                //***
                int ExistingCount = ExistingAppointments.Count;
                int removedCount = 0;
                if (_debug)
                {
                    StringBuilder sbDebug = new StringBuilder();
                    sbDebug.Append(StringTable.Get(3531));
                    foreach (AppointmentStruct appt in CreateAppointments)
                    {
                        sbDebug.Append(appt.Subject);
                        sbDebug.Append(StringTable.Get(3558));
                        sbDebug.Append(appt.Hash);
                        sbDebug.Append(Separator);
                    }
                    ShowMessageBox(sbDebug.ToString());
                    sbDebug.Length = 0;
                    sbDebug.Append(StringTable.Get(3567));
                    foreach (ExistingAppointmentStruct appt in ExistingAppointments)
                    {
                        sbDebug.Append(appt.SourceObjectInfo.ToString());
                        sbDebug.Append(StringTable.Get(3558));
                        sbDebug.Append(appt.Hash);
                        sbDebug.Append(Separator);
                    }
                    ShowMessageBox(sbDebug.ToString());
                }
                // Removes each existing item whose hash matches no new appointment. After
                // RemoveAt, X is stepped back and the count reduced, so the next pass reads the
                // item that shifted into the same slot. For example, with three items, removing
                // index 1 sets X to 0, the loop moves it to 1, and the former third item is
                // checked next while ExistingCount falls to 2.
                for (int X = 0; X < ExistingCount; X++)
                {
                    //For each existing appointment search for a matching new appointment
                    bool found = false;
                    ExistingAppointmentStruct Alooking = ExistingAppointments[X];
                    IEnumerator<AppointmentStruct> For1 = CreateAppointments.GetEnumerator();
                    while (For1.MoveNext())
                    {
                        // Matching is by hash alone, so any change in subject, location, times or
                        // body counts as a different appointment.
                        if (For1.Current.Hash == Alooking.Hash)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        // Deletes the first folder item carrying this source object's text. If
                        // none is found, the thrown exception ends the run, and the finally block
                        // still releases the folder.
                        DeleteAppointmentFromOutlookCalendar(Alooking.SourceObjectInfo);
                        ExistingAppointments.RemoveAt(X);
                        //reset the index and total number of existing appts
                        X = X - 1;
                        ExistingCount = ExistingCount - 1;
                        removedCount = removedCount + 1;
                    }
                }
                if (_debug) { ShowMessageBox(removedCount.ToString() + StringTable.Get(3588)); }
                if (_debug) { ShowMessageBox(StringTable.Get(3657)); }

                //***
                //CREATE NEW OUTLOOK APPOINTMENTS THAT DO NOT EXIST IN OUTLOOK YET
                //***
                //if the hash exists in the outlook calendar items, then REMOVE it from the import list as it already exists

                int NewCount = CreateAppointments.Count;
                int countNotReplicated = 0;
                // Drops every new appointment whose hash already exists in Outlook, using the same
                // step-back indexing as above. Only appointments that are truly new or changed are
                // saved.
                for (int i = 0; i < NewCount; i++)
                {
                    bool found = false;
                    //compare to existing apts in outlook
                    foreach (ExistingAppointmentStruct ExistingAppt in ExistingAppointments)
                    {
                        if (ExistingAppt.Hash == CreateAppointments[i].Hash)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        CreateAppointments.RemoveAt(i);
                        i--;
                        NewCount--;
                        countNotReplicated++;
                    }
                }

                if (_debug) { ShowMessageBox(countNotReplicated.ToString() + StringTable.Get(3861)); }
                if (_debug)
                {
                    if (CreateAppointments.Count > 0)
                        ShowMessageBox(StringTable.Get(4013) + CreateAppointments.Count.ToString() + StringTable.Get(4034));
                    else
                        ShowMessageBox(StringTable.Get(4137));
                }

                // Whatever is left is written as a new Outlook item, including changed
                // appointments whose old copy was deleted above.
                foreach (AppointmentStruct appt in CreateAppointments)
                {
                    SaveAppointmentToOutlookCalendar(appt);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_debug) { ShowMessageBox(StringTable.Get(4210)); }
                // Releasing and nulling the folder makes the next run resolve, or recreate, it
                // through OutlookMyCalendarFolder.
                if (_outlookMyCalendarFolder != null)//COM objects so scoping doesn't release them
                {
                    Util.ReleaseComObject(_outlookMyCalendarFolder);
                    _outlookMyCalendarFolder = null;
                }
                // The cache is emptied so a later run reloads client names, addresses and contacts
                // from AyaNova.
                if (_hashAyanovaUsers != null)
                {
                    if (_debug) { ShowMessageBox("Destroy _hashAyanovaUsers"); }
                    _hashAyanovaUsers.Clear();
                    _hashAyanovaUsers = null;
                }
                if (_debug) { ShowMessageBox(StringTable.Get(4316)); }
            }

        }
        #endregion

        /// <summary>
        /// Identity and hash of an AyaNova item already in Outlook, as read by
        /// ReadAppointmentFromCalendar.
        /// </summary>
        public struct ExistingAppointmentStruct
        {
            public TypeAndID SourceObjectInfo;
            public string Hash;
        }

        /// <summary>
        /// One appointment ready to be written to Outlook. Hash covers Subject, Location, Start,
        /// End and Body only, so AvailableTime and SourceObjectInfo do not affect matching.
        /// </summary>
        public struct AppointmentStruct
        {
            public string Subject;
            public string Location;
            public DateTime Start;
            public DateTime End;
            public bool AvailableTime;
            public string Body;
            public TypeAndID SourceObjectInfo;
            public string Hash;
        }
    }
}
