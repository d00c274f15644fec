/*
 * Tests the calendar sync, which copies services and schedule markers from the business library
 * into the Outlook calendar for the logged-in user. Each test saves work orders and markers,
 * clicks the sync button on the calendar folder, answers the closing message, and reads the
 * calendar back. The checks cover which records are chosen: the user's own records, global
 * markers, and the user's region, zone and groups, within a date range. They also cover how a
 * service's fields map onto an appointment, that Outlook's own appointments stay, and that an
 * administrator gets nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARRATO.AyaNova.BLL;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace AyaNovaOL.Tests
{
    public class SyncTests
    {
        /// <summary>
        /// The assertions need Tech to be the id of the user who logs in as tech, and Clerk to be
        /// another user.
        /// </summary>
        private static readonly Guid Tech = new Guid("00000000-0000-0000-0000-0000000000a2");
        private static readonly Guid Clerk = new Guid("00000000-0000-0000-0000-0000000000a3");
        /// <summary>
        /// This is 09:00 on the next day, which keeps the items in the future.
        /// </summary>
        private static readonly DateTime Tomorrow = DateTime.Today.AddDays(1).AddHours(9);

        private static ScheduleMarker Marker(string name, ScheduleMarkerSourceTypes kind, Guid source, DateTime start)
        {
            // Each marker lasts two hours, and its notes are its name plus " notes", which the
            // holiday body check relies on.
            ScheduleMarker marker = ScheduleMarker.NewItem();
            marker.Name = name;
            marker.Notes = name + " notes";
            marker.ScheduleMarkerSourceType = kind;
            marker.SourceID = source;
            marker.StartDate = start;
            marker.StopDate = start.AddHours(2);
            marker.Save();
            return marker;
        }

        private static Workorder Service(Client client, string notes, Guid user, DateTime start)
        {
            Workorder workorder = Workorder.NewItem();
            workorder.ClientID = client.ID;
            WorkorderItem item = workorder.WorkorderItems.Add(workorder);
            item.Notes = notes;
            // Each work order has one item with one scheduled user for one hour, which the Start
            // and End checks trace.
            WorkorderItemScheduledUser scheduled = item.ScheduledUsers.Add(item);
            scheduled.UserID = user;
            scheduled.StartDate = start;
            scheduled.StopDate = start.AddHours(1);
            workorder.Save();
            return workorder;
        }

        /// <summary>Clicks the calendar folder's sync button and answers its closing message.</summary>
        private static List<string> Sync(Host host)
        {
            // The sync button is visible only on a calendar folder, so the calendar is selected
            // first.
            host.Explorer.CurrentFolder = host.Folder(OlDefaultFolders.olFolderCalendar);
            Dialogs dialogs = new Dialogs(f => Dialogs.Click(f, "OK"));
            using (dialogs)
                Host.Button(host.Explorer.CommandBars, "Sync AyaNova schedule").Execute();
            return dialogs.Shown;
        }

        private static List<AppointmentItem> Calendar(Host host)
        {
            Items items = host.Folder(OlDefaultFolders.olFolderCalendar).Items;
            return Enumerable.Range(1, items.Count).Select(i => (AppointmentItem)items[i]).ToList();
        }

        [Fact]
        public void SyncsTheUsersServicesAndMarkersIntoTheCalendar()
        {
            using (Host host = new Host())
            {
                Host.LogIn("tech", "fixit");
                Client client = Client.NewItem();
                client.Name = "Sync Client";
                client.GoToAddress.City = "Boilerton";
                client.Save();
                Workorder mine = Service(client, "Fix the boiler", Tech, Tomorrow);
                Service(client, "Clerk's visit", Clerk, Tomorrow);
                Service(client, "Next year's visit", Tech, DateTime.Today.AddYears(2));
                Marker("Sync holiday", ScheduleMarkerSourceTypes.Global, ScheduleMarker.ScheduleMarkerGlobalSourceID, Tomorrow.AddDays(1));
                Marker("Sync tech training", ScheduleMarkerSourceTypes.User, Tech, Tomorrow.AddDays(2));
                Marker("Sync clerk training", ScheduleMarkerSourceTypes.User, Clerk, Tomorrow.AddDays(2));
                Marker("Sync old holiday", ScheduleMarkerSourceTypes.Global, ScheduleMarker.ScheduleMarkerGlobalSourceID, DateTime.Today.AddDays(-3));
                // This appointment is added in Outlook and should survive the sync.
                AppointmentItem own = (AppointmentItem)host.Folder(OlDefaultFolders.olFolderCalendar).Items.Add(OlItemType.olAppointmentItem);
                own.Subject = "Dentist";
                own.Start = Tomorrow;
                own.End = Tomorrow.AddHours(1);
                own.Save();

                Sync(host);

                List<AppointmentItem> calendar = Calendar(host);
                Assert.Contains(own, calendar);
                // The subject is the service number followed directly by the client name, with
                // nothing between them.
                AppointmentItem service = calendar.Single(a => a.Subject == mine.WorkorderService.ServiceNumber + "Sync Client");
                Assert.Equal(Tomorrow, service.Start);
                Assert.Equal(Tomorrow.AddHours(1), service.End);
                Assert.StartsWith("Fix the boiler" + "Sync Client", service.Body);
                Assert.Contains("Boilerton", service.Body);
                Assert.Equal(OlBusyStatus.olBusy, service.BusyStatus);
                Assert.False(service.ReminderSet);
                // The user property holds the record kind and the scheduled user's id, joined by a
                // colon.
                Assert.Equal(RootObjectTypes.WorkorderService + ":" + mine.WorkorderItems[0].ScheduledUsers[0].ID, service.UserProperties[""].Value);

                AppointmentItem holiday = calendar.Single(a => a.Subject == "Sync holiday");
                Assert.Equal(Tomorrow.AddDays(1), holiday.Start);
                Assert.Equal("Sync holiday notes", holiday.Body);
                // A service is marked busy, while a marker is marked tentative.
                Assert.Equal(OlBusyStatus.olTentative, holiday.BusyStatus);
                Assert.Single(calendar, a => a.Subject == "Sync tech training");
                // The clerk's marker, a past holiday, the clerk's service and the service two
                // years away are all left out.
                Assert.DoesNotContain(calendar, a => a.Subject == "Sync clerk training" || a.Subject == "Sync old holiday" || a.Subject.EndsWith("Sync Client") && a != service);
            }
        }

        [Fact]
        public void MarkersFollowTheUsersRegionZoneAndGroupsAndOnlyGlobalSuperSyncs()
        {
            using (Host host = new Host())
            {
                Host.LogIn("manager", "letmein");
                Marker("Rules holiday", ScheduleMarkerSourceTypes.Global, ScheduleMarker.ScheduleMarkerGlobalSourceID, Tomorrow);
                // An administrator gets a message naming the user type, and nothing is added, not
                // even the global holiday.
                List<string> shown = Sync(host);
                Assert.Contains("The current user type is Administrator", shown[0]);
                Assert.Empty(Calendar(host));

                Host.LogIn("tech", "fixit");
                Marker("Rules north", ScheduleMarkerSourceTypes.Regional, new Guid("00000000-0000-0000-0000-0000000000b2"), Tomorrow);
                Marker("Rules default region", ScheduleMarkerSourceTypes.Regional, new Guid("00000000-0000-0000-0000-0000000000b1"), Tomorrow);
                Marker("Rules south", ScheduleMarkerSourceTypes.Regional, new Guid("00000000-0000-0000-0000-0000000000b3"), Tomorrow);
                Marker("Rules zone A", ScheduleMarkerSourceTypes.DispatchZone, new Guid("00000000-0000-0000-0000-0000000000c1"), Tomorrow);
                Marker("Rules zone B", ScheduleMarkerSourceTypes.DispatchZone, new Guid("00000000-0000-0000-0000-0000000000c2"), Tomorrow);
                Marker("Rules day shift", ScheduleMarkerSourceTypes.ScheduleableUserGroup, new Guid("00000000-0000-0000-0000-000000000141"), Tomorrow);
                Marker("Rules night shift", ScheduleMarkerSourceTypes.ScheduleableUserGroup, new Guid("00000000-0000-0000-0000-000000000142"), Tomorrow);
                Sync(host);

                // Only "Rules" subjects are kept, sorted so the expected array can be compared in
                // order. Rules holiday is the global marker created under the manager and added by
                // the tech's sync.
                string[] rules = Calendar(host).Select(a => a.Subject).Where(s => s.StartsWith("Rules")).OrderBy(s => s).ToArray();
                // One region, zone and group of each pair are dropped; north and the default
                // region are both kept.
                Assert.Equal(new[] { "Rules day shift", "Rules default region", "Rules holiday", "Rules north", "Rules zone A" }, rules);
            }
        }
    }
}
