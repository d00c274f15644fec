using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using CSLA;
using CSLA.Security;
using GARRATO.WinForm.Controls;
using GARRATO.AyaNova.BLL;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;


namespace AyaNovaOL
{
    public class Util
    {
        #region Globals

        //ultragrid layout data
        internal static UIUserGridLastViews GridLastViews;//grid layout/column state cache

        //localized text table
        internal static LocalizedTextTable LocaleText = null;
        //global settings (apply to whole system)
        public static Global GlobalSettings = null;

        //regional settings (apply to this user)
        public static Region RegionalSettings = null;


        //login status
        public static bool bLoggedIn = false;


        //Global UI styles

        private static Infragistics.Win.UIElementButtonStyle _Buttonstyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
        /// <summary>
        /// OS themes are turned off so the Office2007 display and button styles below take effect.
        /// </summary>
        private static Infragistics.Win.DefaultableBoolean _theme = Infragistics.Win.DefaultableBoolean.False;
        private static Infragistics.Win.EmbeddableElementDisplayStyle _DateTimeEditorDisplaystyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;

        #endregion Globals

        #region Serialization


        /// <summary>
        /// Resolve assemblies that are already loaded into the application domain
        /// when business objects are streamed through the data portal
        /// </summary>
        public static void SerializationWorkaround()
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            // Every call adds another handler to the application domain.
            currentDomain.AssemblyResolve += new ResolveEventHandler(currentDomain_AssemblyResolve);

        }//eom
        public static System.Reflection.Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Util.dlog("UTIL:Entering currentDomain_AssemblyResolve for " + args.Name);
            //args.Name contains the fullname of the requested assembly

            System.Reflection.Assembly[] loadedassemblies = AppDomain.CurrentDomain.GetAssemblies();


            foreach (System.Reflection.Assembly assembly in loadedassemblies)
            {
                // The match is on the exact full name, including version, culture and public key
                // token. If nothing matches, null is returned and the runtime's normal load
                // failure applies.
                if (assembly.FullName == args.Name)
                {
                    return assembly;
                }
            }
            return null;
        }

        /// <summary>
        /// Releases an Outlook object. Outlook hands out COM objects; a host that hands out plain
        /// objects, as the stand-in Outlook does, leaves nothing to release.
        /// </summary>
        public static int ReleaseComObject(object o)
        {
            if (!System.Runtime.InteropServices.Marshal.IsComObject(o))
                return 0;
            return System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
        }

        #endregion Serialization

        #region Login

        public static bool Login()
        {
            dlog("UTIL:Entering Login():This is where the login of ayaclient takes place after acquiring a Connection slot.");
            // Returns at once when already logged in. The language, settings and grid views loaded
            // earlier are kept.
            if (bLoggedIn)
                return true;

            if (AyaBizUtils.AyaNovaConnectionSetting.UsingDataPortal)
            {
                dlog("UTIL:Login():trying serialization workaround");
                SerializationWorkaround();
            }

            //Login to Ayanova
            try
            {
                dlog("UTIL:Login():call this.Initialize()");
                AyaBizUtils.Initialize();
                dlog("UTIL:Login():back from this.Initialize()");
            }
            catch (Exception Ex)
            {
                dlog("UTIL:Login():exception in this.Initialize()");

                Exception iEx = Ex;
                // Shows the innermost exception's message and stack trace rather than those of the
                // outer exception.
                while (iEx.InnerException != null) { iEx = iEx.InnerException; }

                DialogResult r = MessageBox.Show("The following details are intended to help support people troubleshoot:\n" + iEx.Message + "\n" + iEx.StackTrace);
                return false;
            }
            // Any authenticated principal is cleared before the new attempt. This way the
            // IsAuthenticated check after AyaBizUtils.Login reflects only this attempt.
            if (Thread.CurrentPrincipal.Identity.IsAuthenticated)
            {
                dlog("UTIL:Login():authenticated identity found, trying logout");
                Logout();
            }


            // In Lite mode no dialog is shown, and the login goes ahead with empty user name and
            // password.
            bool loggingIn = true;
            string userName = "";
            string password = "";
            if (AyaBizUtils.Lite == false)
            {
                Login dlg;
                // Trial mode prefills the dialog with admin/admin.
                if (AyaBizUtils.Trial)
                    dlg = new Login("admin", "admin");
                else
                    dlg = new Login("", "");

                dlog("UTIL:Login():Show login box");
                DialogResult result = dlg.ShowDialog();

                dlog("UTIL:Login(): after Show login box");
                loggingIn = dlg.LoggingIn;
                userName = dlg.Username;
                password = dlg.Password;
                // The values are copied out before the dialog is disposed.
                dlg.Dispose();
            }

            if (loggingIn)
            {
                dlog("UTIL:Login() trying AyaBizUtils.Login(userName, password);");
                AyaBizUtils.Login(userName, password);

                // Success is judged from the thread principal, not from a return value of
                // AyaBizUtils.Login.
                if (Thread.CurrentPrincipal.Identity.IsAuthenticated)
                {
                    dlog("UTIL:Login() After AyaBizUtils.Login(userName, password); Thread.CurrentPrincipal.Identity.IsAuthenticated is TRUE");

                    // The server refuses this build based on its BuildAt timestamp. The session is
                    // logged out so no principal is left behind.
                    bool iAllow = AyaBizUtils.PluginAllowed("PLUGIN_NAME", AyaNova.PlugIn.AyaNovaOL.Timestamp.BuildAt);
                    if (iAllow == false)
                    {
                        DialogResult r = MessageBox.Show("Connection failed. The connected server is running a newer version of this program, please upgrade this version of the software.", "Error");
                        Logout();
                        return false;
                    }


                    //Check to see if logged in person is a client or head office account
                    dlog("UTIL:Login()  Check to see if logged in person is a client or head office account..");
                    User iu = User.GetItem(((BusinessPrincipal)Thread.CurrentPrincipal).ID);
                    if (iu.IsClientOrHeadOfficeAccount)
                    {
                        // This rejection returns without Logout. The principal stays set and
                        // bLoggedIn stays false, so the next Login call clears it at the
                        // authentication check.
                        DialogResult r = MessageBox.Show("This type of connection (Client or Head Office account) can not be supported by AyaNova OL");
                        return false;
                    }
                    LocaleText = LocalizedTextTable.Load(iu.DefaultLanguage);//fetch localized text for the person and their language
                    // The setting is cleared and then read back through the property.
                    // GlobalSettings receives whatever the getter supplies after the reset.
                    AyaBizUtils.GlobalSettings = null;
                    GlobalSettings = AyaBizUtils.GlobalSettings;//fetch the properties/settings
                    RegionalSettings = Region.GetItem(iu.RegionID);
                    // The same Region instance is handed to the business layer, so both sides use
                    // one regional setting.
                    AyaBizUtils.RegionalSettings = RegionalSettings;
                    // FetchGridLayout and FetchGridLayoutBAND1 read GridLastViews without a null check, so
                    // they must only run after a successful Login.
                    GridLastViews = UIUserGridLastViews.GetItems(User.CurrentThreadUserID); //fetch list of the grid layouts

                    // Set only after every load above succeeds. An exception in those loads leaves
                    // bLoggedIn false.
                    bLoggedIn = true;
                    return true;
                }
                else
                {
                    dlog("UTIL:Login() After AyaBizUtils.Login(userName, password); Thread.CurrentPrincipal.Identity.IsAuthenticated is FALSE");

                    DialogResult r = MessageBox.Show("Login failed.");
                    Logout();
                    return false;
                }
            }
            dlog("UTIL:Login() after login cancel");

            return false;
        }//eof login

        /// <summary>
        /// Only the current thread's principal is cleared. bLoggedIn is reset whether or not a
        /// principal existed.
        /// </summary>
        static void Logout()
        {
            bLoggedIn = false;
            if (Thread.CurrentPrincipal != null)
                if (Thread.CurrentPrincipal.Identity.IsAuthenticated)
                {
                    // Clear principal
                    Thread.CurrentPrincipal = null;
                }
        }//eof logout

        #endregion Login

        #region Localization

        #region Localized text

        /// <summary>
        /// Returns localized datetime mask for date and time as specified in the windows.control panel Region options
        /// </summary>
        /// <returns>String with date mask and time mask</returns>
        /// <remarks>Useful for general mask inputs for dropdown options</remarks>
        public static string LocaleDateTimeMask()
        {
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;

            // The editor instance exists only to compute the culture's default masks.
            Infragistics.Win.DateTimeEditor de = new Infragistics.Win.DateTimeEditor();

            string DateMask = de.CalcDefaultDateMask(ci);
            string TimeMask = de.CalcDefaultTimeMask(ci);

            // If the short and long time patterns differ, the mask falls back to 24-hour "HH:mm".
            // For example, "h:mm tt" against "h:mm:ss tt" gives the date mask plus " HH:mm".
            if (ci.DateTimeFormat.ShortTimePattern != ci.DateTimeFormat.LongTimePattern)
                TimeMask = "HH:mm";

            return DateMask + " " + TimeMask;
        }//eof LocaleDateTimeMask()



        /// <summary>
        /// Localize grids header text
        /// </summary>
        /// <param name="Grid"></param>
        public static void LocalizeGrid(UltraGrid Grid)
        {
            //fix for dumb outlook bar colors, make them normal
            Grid.DisplayLayout.ScrollBarLook.ViewStyle =  Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;

            foreach (UltraGridBand iBand in Grid.DisplayLayout.Bands)
            {
                foreach (UltraGridColumn iColumn in iBand.Columns)
                {
                    // Only captions marked with a leading "~" are translated. Every "~" is
                    // stripped, and "_x0020_", the XML-encoded space, is turned back into a space
                    // before the lookup.
                    if (iColumn.Header.Caption.StartsWith("~"))
                    {
                        String s = iColumn.Header.Caption.Replace("~", "");
                        iColumn.Header.Caption = LocaleText.GetLocalizedText(s.Replace("_x0020_", " "));
                    }
                }
            }
        }//eom Localizegrid()

        //tag column headings with tablename for proper localization
        public static void GridPreLocalize(String ObjectName, UltraGridBand Band)
        {
            // Captions in this list keep their bare name and so carry no "~"; LocalizeGrid leaves
            // them alone. Every other caption becomes "~Object.Caption". For example, ObjectName
            // "Client" and caption "Name" give "~Client.Name". Running this twice on a band
            // prefixes again.
            List<String> iLocalized = new List<String>();
            iLocalized.Add("ID");
            iLocalized.Add("CreatedBy");
            iLocalized.Add("CreatedDate");
            iLocalized.Add("Modified");
            iLocalized.Add("ModifiedBy");
            iLocalized.Add("Status");
            iLocalized.Add("SIC");
            iLocalized.Add("PhoneAC");
            iLocalized.Add("TaxCode");
            iLocalized.Add("TaxCode1");
            iLocalized.Add("TaxCode2");
            iLocalized.Add("TaxCode3");
            iLocalized.Add("QuoteNumber");
            iLocalized.Add("EmailAddress");
            iLocalized.Add("AreaDateTimeOn");
            iLocalized.Add("AreaDateTimeOff");

            //step through each column in band
            foreach (UltraGridColumn column in Band.Columns)
            {
                if (iLocalized.Contains(column.Header.Caption)==false)
                    column.Header.Caption = "~"+ObjectName+"." + column.Header.Caption;
            }

        }//eom gridprelocalize


        /// <summary>
        /// A catch all for localizing controls that do NOT aren't directly supported by the other
        /// localization methods - get the specialist variety that use 'control.localizetext' when specific routines are called out
        /// </summary>
        /// <param name="c">Control to be localized</param>
        public static void Localize(Control c)
        {
            if (c is UltraDateTimeEditor)
            {
                ((UltraDateTimeEditor)c).DisplayStyle = _DateTimeEditorDisplaystyle;
                ((UltraDateTimeEditor)c).ButtonStyle = _Buttonstyle;
                ((UltraDateTimeEditor)c).UseOsThemes = _theme;

                ((UltraDateTimeEditor)c).MaskInput = LocaleDateTimeMask();
            }

            //localize checkboxes < want less distinguishible checkbox
            if (c is UltraCheckEditor)
            {
                ((UltraCheckEditor)c).GlyphInfo = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
                ((UltraCheckEditor)c).UseOsThemes = _theme;
            }


            if (c is UltraTextEditor)
            {

                ((UltraTextEditor)c).DisplayStyle = _DateTimeEditorDisplaystyle;
                ((UltraTextEditor)c).UseOsThemes = _theme;
            }

            // The generic "~" text check runs for every control before the type-specific branches.
            if (c.Text.StartsWith("~"))
                c.Text = LocaleText.GetLocalizedText(c.Text.Replace("~", ""));

            if (c is UltraOptionSet)
            {
                UltraOptionSet iOs = ((UltraOptionSet)c);
                iOs.GlyphInfo = UIElementDrawParams.Office2007RadioButtonGlyphInfo;
                iOs.UseOsThemes = _theme;

                foreach (ValueListItem li in iOs.Items)
                {
                    if (li.DisplayText.StartsWith("~"))
                    {
                        li.DisplayText = LocaleText.GetLocalizedText(li.DisplayText.Replace("~", ""));

                    }
                }
                // Option sets return here, so their child controls are not visited by the
                // recursion below.
                return;
            }

            if (c is ToolStrip)
            {
                foreach (ToolStripItem ti in ((ToolStrip)c).Items)
                {
                    if ((ti.Text != null) && (ti.Text.StartsWith("~")))
                    {
                        ti.Text = LocaleText.GetLocalizedText(ti.Text.Replace("~", ""));
                    }

                    if ((ti.ToolTipText != null) && (ti.ToolTipText.StartsWith("~")))
                    {
                        ti.ToolTipText = LocaleText.GetLocalizedText(ti.ToolTipText.Replace("~", ""));
                    }

                    // Only one level of drop-down items is translated. Items nested deeper are
                    // left as they are.
                    if (ti is ToolStripDropDownButton)
                    {
                        ToolStripDropDownButton i = (ToolStripDropDownButton)ti;
                        foreach (ToolStripItem it in i.DropDownItems)
                        {
                            if ((it.Text != null) && (it.Text.StartsWith("~")))
                            {
                                it.Text = LocaleText.GetLocalizedText(it.Text.Replace("~", ""));
                            }
                            if ((it.ToolTipText != null) && (it.ToolTipText.StartsWith("~")))
                            {
                                it.ToolTipText = LocaleText.GetLocalizedText(it.ToolTipText.Replace("~", ""));
                            }

                        }
                    }
                }
            }

            foreach (Control ctl in c.Controls)
                Localize(ctl);
        }//eom Localize()

        #endregion Localized text
        #endregion Localization

        #region Data Binding


        /// <summary>
        /// Cleanly take over a controls binding to a data member
        /// </summary>
        /// <remarks>
        /// The Framework doesn't provide a built-in way to change the data source field of a Binding
        /// this function remedies that
        /// </remarks>
        /// <param name="control"></param>
        /// <param name="propertyName"></param>
        /// <param name="dataSource"></param>
        /// <param name="dataMember"></param>
        public static void BindField(Control control, String propertyName, object dataSource, String dataMember)
        {
            //remove any previous bindings to this field
            for (int i = control.DataBindings.Count - 1; i >= 0; i--)
            {
                Binding b = control.DataBindings[i];
                if (b.PropertyName == propertyName)
                    control.DataBindings.Remove(b);
            }

            //add new binding
            Binding bNew = control.DataBindings.Add(propertyName, dataSource, dataMember);

        }//eom BindField

        /// <summary>
        /// Show error icons on controls bound to broken rules
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="Obj"></param>
        /// <param name="EP"></param>
        public static void BrokenRuleFeedback(Control ctl, CSLA.BusinessBase Obj, ErrorProvider EP)
        {
            // Each binding sets the error on the same control, so with several bindings the last
            // one's message is the one shown.
            foreach (Binding ctlBinding in ctl.DataBindings)
            {
                //feed the binding a message
                String sRuleError = BrokenRuleCollectionLocalizer(Obj.GetBrokenRulesCollection().GetRuleForProperty(ctlBinding.BindingMemberInfo.BindingField).Description);
                EP.SetError(ctl, sRuleError);
            }

            //recurse through contained controls
            foreach (Control subCtl in ctl.Controls)
                BrokenRuleFeedback(subCtl, Obj, EP);

        }//eom BrokenRuleFeedback

        #region BrokenRules
        /// <summary>
        /// translate a 'controlled format' broken rule text into a localizable string for display
        /// </summary>
        /// <param name="Rule"></param>
        /// <returns></returns>
        static string LocalizeRule(string Rule)
        {
            if (Rule == null)
                return null;

            if (Rule == "")
                return "";

            // The rule text has the form "key,arg1,arg2". The key's localized text is the format
            // string, and every argument is itself localized. Example: "A,B,C" gives
            // String.Format(text(A), text(B), text(C)). A rule with no comma formats with zero
            // arguments.
            string[] words = Rule.Split(",".ToCharArray());

            object[] param = new object[words.GetLength(0) - 1];

            for (int i = 1; i < words.GetLength(0); i++)
            {
                param[i - 1] = LocaleText.GetLocalizedText(words[i]);
            }
            return String.Format(LocaleText.GetLocalizedText(words[0]), param);
        }

        /// <summary>
        /// Localizer for broken rules
        /// </summary>
        /// <param name="BrokenRuleCollection"></param>
        /// <returns></returns>
        public static string BrokenRuleCollectionLocalizer(String BrokenRuleCollection)
        {
            StringBuilder sb = new StringBuilder();
            // Rules are separated by "|". Each localized rule is followed by a newline, so an
            // empty segment produces a blank line.
            foreach (string s in BrokenRuleCollection.Split("|".ToCharArray()))
            {
                sb.Append(LocalizeRule(s));
                sb.Append(Environment.NewLine);
            }//eofor each

            return sb.ToString();
        }//eof brokenruleslocalizer

        //show a red flag icon on grid rows that are invalid
        public static void GridShowBrokenRulesErrorIcons(InitializeRowEventArgs e)
        {
            if (e.Row.ListObject != null)
            {
                // ListObject must be a BusinessBase, or the cast throws. The image is reset for
                // valid rows because rows are initialized again after edits.
                if (!((BusinessBase)e.Row.ListObject).IsValid)
                    e.Row.RowSelectorAppearance.Image = new ErrorProvider().Icon.ToBitmap();
                else
                    e.Row.RowSelectorAppearance.Image = null;
            }
        }//eom GridShowBrokenRulesErrorIcons

        //show a tool tip with the broken rules data
        public static void GridShowBrokenRulesToolTip(UIElementEventArgs e, System.Windows.Forms.ToolTip tipError)
        {
            // Tips are removed first, so a stale tip disappears even when the mouse is not over an
            // invalid row selector.
            tipError.RemoveAll();
            if (e.Element is RowSelectorUIElement)
            {
                RowSelectorUIElement element = (RowSelectorUIElement)e.Element;
                if (element.Row.ListObject != null)
                    if (!((BusinessBase)element.Row.ListObject).IsValid)
                    {
                        tipError.InitialDelay = 0;

                        StringBuilder sb = new StringBuilder();
                        // Unlike BrokenRuleCollectionLocalizer, the rules here are joined with no
                        // separator between them.
                        foreach (string s in ((BusinessBase)element.Row.ListObject).BrokenRulesText.Split("|".ToCharArray()))
                        {
                            sb.Append(LocalizeRule(s));
                        }
                        tipError.SetToolTip(element.Control, sb.ToString());
                    }
            }
        }//eom GridShowBrokenRulesToolTip

        #endregion BrokenRules
        #endregion Data Binding

        #region Grid

        /// <summary>
        /// apply standard grid style rules
        /// </summary>
        /// <param name="Grid"></param>
        public static void PrepareGrid(UltraGrid Grid)
        {
            // ExternalSortSingle makes a header click set the sort indicator without the grid
            // reordering rows itself. Only one column is sorted at a time.
            Grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.ExternalSortSingle;
            Grid.DisplayLayout.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
        }//eof prepare grid


        /// <summary>
        /// only required to make editable a grid bound to a required field - grid behavior is to set text to null if blank
        /// </summary>
        /// <param name="Grid"></param>
        public static void SetTextColumnsNullable(UltraGrid Grid)
        {
            foreach (UltraGridBand b in Grid.DisplayLayout.Bands)
            {
                foreach (UltraGridColumn c in b.Columns)
                {
                    // Blank text in string columns is stored as an empty string instead of null.
                    if (c.DataType == typeof(string))
                        c.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
                }
            }

        }

        /// <summary>
        /// Fetch a previously stored grid state from database
        /// </summary>
        /// <param name="GridKey"></param>
        /// <param name="GridSubKey"></param>
        /// <param name="Grid"></param>
        public static void FetchGridLayout(String GridKey, String GridSubKey, UltraGrid Grid)
        {
            // Views cached at login in GridLastViews take precedence over a stored binary layout. In that
            // case, every band 0 column is hidden, then only the columns listed in ViewOrder are
            // shown, in row order. A listed column the band lacks is added as an unbound column.
            if (GridLastViews.Contains(GridKey))
            {
                int vpos = 0;
                UltraGridBand Band = Grid.DisplayLayout.Bands[0];
                foreach (UltraGridColumn gc in Band.Columns)
                {
                    gc.Hidden = true;
                }

             
                foreach (DataRow dr in GridLastViews[GridKey].ViewOrder.Rows)
                {
                    String sColumn = dr["columnname"].ToString();
                    UltraGridColumn gc;
                    if (Band.Columns.Exists(sColumn))
                        gc = Band.Columns[sColumn];
                    else
                        gc = Band.Columns.Add(sColumn);

                    gc.Hidden = false;

                    // Only the first listed column gets a sort indicator. CalendarEvents is
                    // excluded from this.
                    if ((vpos == 0) && (GridKey != "CalendarEvents")) //for calendar looks like a bug in ultra calendar that causes this setting to be overwritten?
                        if (dr["sortordervalue"].ToString() == "Descending")
                            gc.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
                        else
                            gc.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;

                    // VisiblePosition follows row order: 0, 1, 2 and so on. Width comes from "cx",
                    // and a column is fixed only when freezestate is "Frozen".
                    gc.Header.VisiblePosition = vpos++;
                    gc.Width = Convert.ToInt32(dr["cx"]);
                    gc.Header.Fixed = (dr["freezestate"].ToString() == "Frozen");


                }
            }
            else
            {
                try
                {
                    // AfterSortChange is switched off while the stored layout applies its sorted
                    // columns, so sort handlers do not run during the load. The finally block
                    // turns it back on, including on the early returns below.
                    Grid.EventManager.SetEnabled(GridEventIds.AfterSortChange, false);
                    UIGridLayout gl = UIGridLayout.GetItem(GridKey, GridSubKey, User.CurrentThreadUserID);
                    // An empty GridKey on the returned layout means nothing is stored for this
                    // user. An administrator has no separate default to fall back to, so the
                    // lookup stops there.
                    if (gl.GridKey == "")
                    {
                        //try to use admin default
                        if (User.IsAdmin)
                            return;
                        gl = UIGridLayout.GetItem(GridKey, GridSubKey, User.AdministratorID);
                        if (gl.GridKey == "")
                            return;
                    }

                    //column header names get set to their "Tag"
                    foreach (UltraGridBand b in Grid.DisplayLayout.Bands)
                    {
                        foreach (UltraGridColumn c in b.Columns)
                        {
                            // Loading the layout below with the Bands category replaces the header
                            // captions, so each localized caption is parked in the header Tag
                            // first and written back after the load.
                            c.Header.Tag = c.Header.Caption;
                        }
                    }
                    MemoryStream ms;
                    ms = new MemoryStream(gl.GetLayoutContent());
                    Grid.DisplayLayout.Load(ms, PropertyCategories.Bands | PropertyCategories.SortedColumns | PropertyCategories.ColScrollRegions);
 
                    foreach (UltraGridBand b in Grid.DisplayLayout.Bands)
                    {
                        foreach (UltraGridColumn c in b.Columns)
                        {
                            if (c.Header.Tag != null)
                                c.Header.Caption = c.Header.Tag.ToString();
                        }
                    }
                }
                catch (Exception ex)
                {
                    DialogResult r = MessageBox.Show("Error loading grid layout: " + ex.Message);
                }
                finally
                {
                    Grid.EventManager.SetEnabled(GridEventIds.AfterSortChange, true);
                }
            }//eofelse


            GridStyler(Grid);

        }//eom FetchGridLayout()

        //same as above but for bands > band 0
        public static void FetchGridLayoutBAND1(String GridKey, String GridSubKey, UltraGrid Grid)
        {
            // Works on band 1, so the grid must have at least two bands. Unlike FetchGridLayout,
            // this has no frozen state, no CalendarEvents exception, no stored layout fallback and
            // no GridStyler call.
            if (GridLastViews.Contains(GridKey))
            {
                int vpos = 0;
                UltraGridBand Band = Grid.DisplayLayout.Bands[1];
                foreach (UltraGridColumn gc in Band.Columns)
                {
                    gc.Hidden = true;
                }


                foreach (DataRow dr in GridLastViews[GridKey].ViewOrder.Rows)
                {
                    String sColumn = dr["columnname"].ToString();
                    UltraGridColumn gc;
                    if (Band.Columns.Exists(sColumn))
                        gc = Band.Columns[sColumn];
                    else
                        gc = Band.Columns.Add(sColumn);

                    gc.Hidden = false;

                    if (vpos == 0)
                        if (dr["sortordervalue"].ToString() == "Descending")
                            gc.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
                        else
                            gc.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;

                    gc.Header.VisiblePosition = vpos++;
                    gc.Width = Convert.ToInt32(dr["cx"]);


                }
            }
        }//eom FetchGridLayoutBAND1

        /// <summary>
        /// Apply aya nova standard look and feel to grid
        /// </summary>
        /// <param name="Grid"></param>
        public static void GridStyler(UltraGrid Grid)
        {
            Grid.DisplayLayout.Override.RowAlternateAppearance.BackColor = System.Drawing.Color.WhiteSmoke;
        }

        /// <summary>
        /// Apply the standard AyaNova 'Add Delete button' to appropriate grids
        /// </summary>
        /// <param name="Grid"></param>
        public static void GridAddDeleteButton(UltraGrid Grid)
        {
            // Any existing column is removed first, so repeated calls rebuild the column rather
            // than add a second one with the same key.
            if (Grid.DisplayLayout.Bands[0].Columns.Exists("AYANOVADELETEBUTTONCOLUMN"))
                Grid.DisplayLayout.Bands[0].Columns.Remove("AYANOVADELETEBUTTONCOLUMN");


            UltraGridColumn c = Grid.DisplayLayout.Bands[0].Columns.Add("AYANOVADELETEBUTTONCOLUMN", "");
            Grid.DisplayLayout.Bands[0].Columns["AYANOVADELETEBUTTONCOLUMN"].Hidden = false;
            Grid.DisplayLayout.Bands[0].Columns["AYANOVADELETEBUTTONCOLUMN"].Header.Caption = "";
            Grid.DisplayLayout.Bands[0].Columns["AYANOVADELETEBUTTONCOLUMN"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            Grid.DisplayLayout.Bands[0].Columns["AYANOVADELETEBUTTONCOLUMN"].CellButtonAppearance.Image = Properties.Resources.Delete16;
            Grid.DisplayLayout.Bands[0].Columns["AYANOVADELETEBUTTONCOLUMN"].CellButtonAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            Grid.DisplayLayout.Bands[0].Columns["AYANOVADELETEBUTTONCOLUMN"].CellButtonAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
            Grid.DisplayLayout.Bands[0].Columns["AYANOVADELETEBUTTONCOLUMN"].Header.Appearance.Image = Properties.Resources.Delete16;
            Grid.DisplayLayout.Bands[0].Columns["AYANOVADELETEBUTTONCOLUMN"].Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;

            // Width, MinWidth and MaxWidth are all set to 24, which keeps the column from being
            // resized.
            Grid.DisplayLayout.Bands[0].Columns["AYANOVADELETEBUTTONCOLUMN"].Width = 24;
            Grid.DisplayLayout.Bands[0].Columns["AYANOVADELETEBUTTONCOLUMN"].MinWidth = 24;
            Grid.DisplayLayout.Bands[0].Columns["AYANOVADELETEBUTTONCOLUMN"].MaxWidth = 24;
        }//eom GridAddDeleteButton

        /// <summary>
        /// Remove the standard AyaNova Delete button column
        /// </summary>
        /// <param name="Grid"></param>
        public static void GridRemoveDeleteButton(UltraGrid Grid)
        {
            if (Grid.DisplayLayout.Bands[0].Columns.Exists("AYANOVADELETEBUTTONCOLUMN"))
                Grid.DisplayLayout.Bands[0].Columns.Remove("AYANOVADELETEBUTTONCOLUMN");
        }//eom GridRemoveDeleteButton

        #endregion Grid

        #region Prompts

        #region NoSelection

        /// <summary>
        /// For combo placeholders
        /// </summary>
        public static string NoSelectionString
        {
            // This is the placeholder value. FillGZComboBoxWithNameIDList treats a combo holding
            // it as having no prior selection.
            get { return "99999";  }
        }

        #endregion

        #region DeletePromptMessageBoxes
        public static DialogResult PromptForSave()
        {
            // Button3 is Cancel, so pressing Enter neither saves nor discards.
            DialogResult iReply = System.Windows.Forms.MessageBox.Show(LocaleText.GetLocalizedText("GENDIALOG.BTNSAVE"), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3);
            return iReply;
        }

        public static DialogResult PromptForBrokenRulesCancelSave()
        {
            // Button2 is No, which is the default answer.
            DialogResult iReply = System.Windows.Forms.MessageBox.Show(LocaleText.GetLocalizedText("GENDIALOG.GENERALBROKENRULES"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            return iReply;
        }

        public static DialogResult PromptForDelete()
        {
            DialogResult iReply = System.Windows.Forms.MessageBox.Show(LocaleText.GetLocalizedText("MESSAGE.AREYOUSUREDELETE"), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3);
            return iReply;
        }

        public static DialogResult PromptForDeleteWorkorder()
        {
            DialogResult iReply = System.Windows.Forms.MessageBox.Show(LocaleText.GetLocalizedText("MESSAGE.AREYOUSUREDELETEWORKORDER"), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3);
            return iReply;
        }

        public static DialogResult PromptYesNoCancelFromLocaleKey(string LocaleKey)
        {
            DialogResult iReply = System.Windows.Forms.MessageBox.Show(LocaleText.GetLocalizedText(LocaleKey), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3);
            return iReply;
        }
        public static DialogResult PromptYesNoFromLocaleKey(string LocaleKey)
        {
            DialogResult iReply = System.Windows.Forms.MessageBox.Show(LocaleText.GetLocalizedText(LocaleKey), "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            return iReply;
        }
        public static void PromptWithIconOKOnlyFromLocaleKey(string LocaleKey, System.Windows.Forms.MessageBoxIcon ic)
        {
            DialogResult iReply = System.Windows.Forms.MessageBox.Show(LocaleText.GetLocalizedText(LocaleKey), "", MessageBoxButtons.OK, ic);
        }
        public static void PromptWithIconOKOnlyFromLocaleKey(string LocaleKey, string sExtraInfo, System.Windows.Forms.MessageBoxIcon ic)
        {
            // The localized text is used as a format string, and sExtraInfo fills its {0}.
            System.Windows.Forms.MessageBox.Show(String.Format(LocaleText.GetLocalizedText(LocaleKey), sExtraInfo), "", MessageBoxButtons.OK, ic);
        }
        public static void PromptAdministratorOnly()
        {
            DialogResult iReply = System.Windows.Forms.MessageBox.Show(LocaleText.GetLocalizedText("UIGENERROR.ADMINISTRATORONLYOPERATION"), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        public static void PromptRestricted()
        {
            DialogResult iReply = System.Windows.Forms.MessageBox.Show(LocaleText.GetLocalizedText("GENDIALOG.CANTDELETECAUSEINUSE"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion DeletePromptMessageBoxes

        #endregion Prompts

        #region Combo

        /// <summary>
        /// Begin (de)'combobox' updates, use as simple wrapper API
        /// </summary>

        public static void ComboBeginUpdate(GZUltraComboEditor cb)
        {
            cb.BeginUpdate();
            // Sorting is turned off while items are added and set back to Ascending in
            // ComboEndUpdate. The two calls must be used as a pair.
            cb.SortStyle = ValueListSortStyle.None;
        }

        /// <summary>
        /// End (de)'combobox' updates, use as simple wrapper API
        /// </summary>
        /// <param name="cb"></param>
        public static void ComboEndUpdate(GZUltraComboEditor cb)
        {
            cb.SortStyle = ValueListSortStyle.Ascending;
            cb.EndUpdate();
        }

        /// <summary>
        /// Begin (de)'combobox' updates, use as simple wrapper API
        /// </summary>
        public static void ComboBeginUpdate(UltraComboEditor cb)
        {
            cb.BeginUpdate();
            cb.SortStyle = ValueListSortStyle.None;
        }


        /// <summary>
        /// End (de)'combobox' updates, use as simple wrapper API
        /// </summary>
        /// <param name="cb"></param>
        public static void ComboEndUpdate(UltraComboEditor cb)
        {
            cb.SortStyle = ValueListSortStyle.Ascending;
            cb.EndUpdate();
        }


        /// <summary>
        /// Set the comobbox selected value to the specified Guid
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="SelectRecord"></param>
        public static void ComboSelectGuid(UltraComboEditor cb, Guid SelectRecord)
        {
            // select the matching record
            foreach (ValueListItem li in cb.Items)
            {
                // Every item's DataValue must be a Guid, or the unboxing cast throws. When no item
                // matches, the selection is left unchanged.
                if ((Guid)li.DataValue == SelectRecord)
                {
                    cb.SelectedItem = li;
                    break;
                }
            }
        }


        /// <summary>
        /// Determines if the list contains the passed guid
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="SelectRecord"></param>
        /// <returns></returns>
        public static bool ComboContainsGuid(UltraComboEditor cb, Guid SelectRecord)
        {
            foreach (ValueListItem li in cb.Items)
            {
                if ((Guid)li.DataValue == SelectRecord)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes the combobox item corresponding to the specified Guid
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="SelectRecord"></param>
        public static void ComboRemoveFromListGuid(UltraComboEditor cb, Guid SelectRecord)
        {
            ValueListItem iRemoveSelect = null;
            // find the matching record
            foreach (ValueListItem li in cb.Items)
            {
                // Only the first matching item is removed. If nothing matches, the list is left
                // untouched.
                if ((Guid)li.DataValue == SelectRecord)
                {
                    iRemoveSelect = li;
                    break;
                }
            }

            if (iRemoveSelect != null)
            {
                cb.Items.Remove(iRemoveSelect);
            }
        }

        /// <summary>
        /// Standardized routine for filling a combo with name/id list from Name/ID object style lists
        /// </summary>
        /// <param name="ObjectName">DataObjectName</param>
        /// <param name="cb">combobox to populate</param>
        /// <param name="SelectMode">populate with single item for select mode</param>
        /// <param name="SelectRecord">display name of item in select mode</param>
        /// <param name="Regional">Regional data flag</param>
        public static void FillGZComboBoxWithNameIDList(String ObjectName, GZUltraComboEditor cb, Boolean SelectMode, Guid SelectRecord, Boolean Regional)
        {
            // The current value is captured before ClearList wipes the items. A non-Guid value
            // counts as no selection.
            Guid iTextBoxValue=Guid.Empty;

            //get whatever was in the combobox before anything changed
            if ((cb.Value != null) && (cb.Value.ToString() != NoSelectionString))
            {
                try
                {
                    iTextBoxValue = (Guid)cb.Value; //cast to defined type here
                }
                catch (System.InvalidCastException)
                {
                    iTextBoxValue = Guid.Empty;
                }
            }//eofif there was a value in the combobox

            cb.BeginUpdate();

            cb.ClearList();

            // Starts as the empty item, so the selection falls back to it when nothing matching is
            // found.
            ValueListItem li  = cb.EmptyValueListItem;

            // In select mode only the one named record is loaded, and SelectedItem is not
            // assigned. A record that cannot be fetched leaves the list empty.
            if (SelectMode)
            {
                //in object select mode we only load the one record

                if (SelectRecord != Guid.Empty)
                {
                    //got a record selected, will put a text display for it
                    NameFetcher nf =null;
                    try
                    {
                         nf = NameFetcher.GetItem(ObjectName, "RecordName", SelectRecord);
                    }
                    catch (Exception)
                    {
                        //Object does not exist in system errors get here
                    }
                    if (nf != null)
                        li = cb.Items.Add(SelectRecord, nf.RecordName);
                }

            }
            else
            {
                GenericNVList g = GenericNVList.GetList(".NameFetcher" + ObjectName, "MVALUE", "MKEY", true, true, Regional);
                bool iSelectedInList = false;

                //in normal mode we load everything and setup to get id later
                cb.SortStyle = ValueListSortStyle.None;
                foreach (System.Collections.DictionaryEntry de in g.BindableList)
                {
                    // List keys must parse as Guid strings, or the Guid constructor throws.
                    Guid iCurrentID = new Guid(de.Key.ToString());

                    //mark if this item is the same as the previous selected value
                    if (iCurrentID == iTextBoxValue)
                    {
                        iSelectedInList = true;
                       li = cb.Items.Add(iCurrentID, de.Value.ToString());
                        continue;
                    }

                    cb.Items.Add(iCurrentID, de.Value.ToString());

                } //eofor each
                cb.SortStyle = ValueListSortStyle.Ascending;
                //if the business object contains a value but the item is not in the list, it will be invalid to save so add it...
                if ((iTextBoxValue != Guid.Empty) && (iSelectedInList == false))
                {
                    //the selected record is not in the list provided, so add it here shown as greyed out
                    try
                    {
                        NameFetcher nf = NameFetcher.GetItem(ObjectName, "RecordName", iTextBoxValue);
                        li = cb.Items.Add(iTextBoxValue, nf.RecordName);
                        li.Appearance.ForeColor = System.Drawing.SystemColors.GrayText; ;
                    }
                    catch (Exception)
                    {
                        //Object does not exist in system errors get here
                    }
                }//eofif

                //and now set the selection to whatever found above
                cb.SelectedItem = li;
            }//eofelse

            //complete combo update
            cb.EndUpdate();

        }//EOM FillGZComboBoxWithNameIDList()


        #endregion Combo
        #region Setup

        public static void MapFields()
        {
            // The mapping dialog is shown only while the FieldsMapped setting is false.
            if (AyaNovaOL.Properties.Settings.Default.FieldsMapped == false)
            {
                MapPhoneAddress dlg = new MapPhoneAddress();
                dlg.ShowDialog();
                dlg.Dispose();
            }
        }//eof mapfields
        #endregion Setup

        #region Test

        // just for testing, doesn't hurt in release, utility
        public static void d(string s)
        {
            MessageBox.Show(s);
        }

        /// <summary>
        /// Intentionally empty. Calls cost only building their argument string.
        /// </summary>
        public static void dlog(string s)
        {
        }

        #endregion Test
    }
}
