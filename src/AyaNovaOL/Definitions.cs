using System;

namespace AyaNovaOL
{
    /// <summary>
    /// Raised by a wrapper once it holds no Outlook objects, with its WrapperId.
    /// </summary>
    public delegate void WrapperClosedDelegate(Guid id);

    /// <summary>
    /// Outlook contact phone fields a record's phone slot can map to.
    /// </summary>
    public enum AYOLPhoneNumberType
    {
        Unused = 0,
        AssistantTelephoneNumber,
        Business2TelephoneNumber,
        BusinessFaxNumber,
        BusinessTelephoneNumber,
        CallbackTelephoneNumber,
        CarTelephoneNumber,
        CompanyMainTelephoneNumber,
        Home2TelephoneNumber,
        HomeFaxNumber,
        HomeTelephoneNumber,
        ISDNNumber,
        MobileTelephoneNumber,
        OtherFaxNumber,
        OtherTelephoneNumber,
        PagerNumber,
        PrimaryTelephoneNumber,
        RadioTelephoneNumber,
        TelexNumber,
        TTYTDDTelephoneNumber
    }

    /// <summary>
    /// Outlook contact addresses a record's postal or physical address can map to.
    /// </summary>
    public enum AYOLAddressType
    {
        Unused = 0,
        Business,
        Home,
        Other
    }

    /// <summary>
    /// What a form's save command does.
    /// </summary>
    public enum RecordActionType
    {
        SaveAndExit,
        SaveAndNew,
        SaveOnly,
        PromptToSave
    }

    /// <summary>
    /// The mail window's button tags, debug texts and the e-mail text's labels.
    /// </summary>
    internal static class InspectorStrings
    {
        internal const string AyaNovaOL_auth = "Options: login";
        internal const string AyaNovaOL_optionssettings = "Options: show";
        internal const string AttachWorkorder = "AyaNovaOL.AttachWorkorder";
        internal const string AttachScheduleMarker = "AyaNovaOL.AttachScheduleMarker";
        internal const string EmailSentOn = "Sent: ";
        internal const string Involved = "From: ";
        internal const string To = "To: ";
        internal const string Subject = "Subject: ";
    }

    /// <summary>
    /// Localized text keys of the work-order form.
    /// </summary>
    internal static class ANOLMsgs
    {
        internal const string MSGWO_MSG_FORMTITLE_PREFIX = "Workorder.Label.Title";
        internal const string MODULENAME_OL = "WorkorderItemScheduledUser";
    }

    internal static class Formatting
    {
        internal const string ItemNotApplicableString = "<N/A>";
        internal const string PrefsServiceNumberPrefixText = " #";
    }

    /// <summary>
    /// The server's client list: its key and the columns that hold each name and id.
    /// </summary>
    internal static class DataListDefinitions
    {
        internal const string clientV7ListKEY = "Client";
        internal const string nameColumn = "Name";
        internal const string idColumn = "ID";
    }
}

namespace AyaNova.PlugIn.AyaNovaOL
{
    internal static class Timestamp
    {
        /// <summary>
        /// When this build was made: the time the add-in's file was written.
        /// </summary>
        internal static readonly System.DateTime BuildAt = System.IO.File.GetLastWriteTimeUtc(typeof(Timestamp).Assembly.Location);
    }
}
