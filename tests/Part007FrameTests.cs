/*
 * Drives two dialogs the main frame's View menu opens: the navigation form, by clicking each of
 * its buttons and recording the event raised, and the display-language form, by choosing a
 * language and reading back the registry value it stores.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using Xunit;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GLViewer.Tests
{
    // Part 007: the dialogs the main frame's View items open.
    public class Part007FrameTests
    {
        [Fact]
        public void NavigationWindow_ButtonsRaiseTheOpenDownloadAndRealTimeEvents()
        {
            var raised = new List<string>();
            using (var form = new NavigationForm())
            {
                // Each handler records the event, the logging object and the path, with "-" for a
                // null path, so the expected list also shows that no path was passed.
                form.LoggingDevice += (o, path) => raised.Add("device " + o + " " + (path ?? "-"));
                form.LoggingEvent += (o, path) => raised.Add("event " + o + " " + (path ?? "-"));
                form.Download += (o, path) => raised.Add("download " + o + " " + (path ?? "-"));
                form.NowDevice += (kind, o) => raised.Add("now " + kind + " " + o);
                form.NowEvent += (kind, o) => raised.Add("now " + kind + " " + o);
                form.Show();
                // Buttons are clicked in the form's Controls order, which fixes the order of the
                // recorded events.
                foreach (Button button in form.Controls.OfType<Button>())
                {
                    button.PerformClick();
                }
            }
            // No logging object is named, so each job starts with its device selection dialog.
            Assert.Equal(new[] { "device Unknown -", "event Unknown -", "download Unknown -",
                "now LOGGING_SETTING Unknown", "now EVENT_SETTING Unknown" }, raised);
        }

        [Fact]
        public void SwitchDisplayLanguage_StoresTheChosenLanguageForTheNextStart()
        {
            // English is set first so the Japanese choice is a real change, and it is set back at
            // the end for later tests.
            RegistryAccessor.SetLanguageID(LanguageCode.ENGLISH);
            using (var form = new SwitchDisplayLanguageForm())
            {
                form.Show();
                RadioButton[] languages = form.Controls.OfType<RadioButton>().ToArray();
                languages[1].Checked = true;   // English, Japanese, Simplified Chinese
                // The first button in Controls order is taken as the OK button; the DialogResult
                // check confirms the dialog closed as accepted.
                form.Controls.OfType<Button>().First().PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(LanguageCode.JAPANESE, RegistryAccessor.GetLanguageID());
            RegistryAccessor.SetLanguageID(LanguageCode.ENGLISH);
        }
    }
}
