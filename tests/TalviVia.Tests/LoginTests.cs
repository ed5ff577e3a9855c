using CCWin.SkinControl;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using TalviVia.MyClass;
using TalviVia.Pages;
using Xunit;

namespace TalviVia.Tests
{
    public class LoginTests
    {
        private static readonly string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Res", "DATA");
        private static readonly string served = Path.Combine(StandIns.Stubs, "server", "data", "boot");

        private static Login Open()
        {
            Login login = new Login();
            login.Show();
            return login;
        }

        private static void LogIn(Login login, string user, string password)
        {
            Ui.Field<SkinAlphaWaterTextBox>(login, "UserNameTextBox").Text = user;
            Ui.Field<SkinAlphaWaterTextBox>(login, "PasswordTextBox").Text = password;
            // Both fields are filled before the click, because Login reads them when the button is
            // pressed.
            Ui.Field<SkinButton>(login, "LoginButton").PerformClick();
        }

        private static string Md5(string file)
        {
            using (MD5 md5 = MD5.Create())
            {
                // The hash as hyphen-separated hex. Equal strings mean equal file contents.
                return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(file)));
            }
        }

        [Fact]
        public void LanguageChoiceIsStoredAndReloadsHintsAndTexts()
        {
            Ui.Run(() =>
            {
                Login login = Open();
                Label agreement = Ui.Field<Label>(login, "UserAgreementLabel");
                // Ui.Run has loaded CN, so the label starts in Chinese.
                Assert.Equal("用户使用协议", agreement.Text);

                // Clicking the EN item both stores the choice and reloads texts in the open
                // window.
                Ui.Field<ToolStripDropDownButton>(login, "Language").DropDownItems["EN"].PerformClick();

                Assert.Equal("EN", LanguageXML.GetDefaultLanguage());
                Assert.Equal("User name and password must not be empty", Ui.Hint("checknull"));
                Assert.Equal("User agreement", agreement.Text);
                Assert.Equal("Enter your user name", Ui.Field<SkinAlphaWaterTextBox>(login, "UserNameTextBox").WaterText);
                // A newly opened Login also comes up in English, which shows the choice is stored
                // and not only applied to one window.
                Assert.Equal("Log in", Ui.Field<SkinButton>(Open(), "LoginButton").Text);
            });
        }

        [Fact]
        public void UnknownLanguageIsRefusedAndTheStoredOneStays()
        {
            Ui.Run(() =>
            {
                string result;
                // Lower-case "en" is refused with "Illegal", and the stored language stays CN.
                Assert.False(LanguageXML.SetDefaultLanguage("en", out result));
                Assert.Equal("Illegal", result);
                Assert.Equal("CN", LanguageXML.GetDefaultLanguage());
            });
        }

        [Fact]
        public void MissingLanguageFileFallsBackToChinese()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Res", "Languages", "EN.xml");
            Ui.Run(() =>
            {
                Login login = Open();
                // Moved after Open, so the window already holds its texts. The finally block puts
                // the file back even if an assertion fails.
                File.Move(file, file + ".away");
                try
                {
                    // Asked for EN without its file, the program falls back to CN, both stored and
                    // shown.
                    Common.LoadLanguage("EN");
                    Assert.Equal("CN", LanguageXML.GetDefaultLanguage());
                    Assert.Equal("用户使用协议", Ui.Field<Label>(login, "UserAgreementLabel").Text);
                }
                finally
                {
                    File.Move(file + ".away", file);
                }
            });
        }

        [Fact]
        public void AgreementLabelOpensTheAgreementAndCloseClosesIt()
        {
            Ui.Run(() =>
            {
                Login login = Open();
                Ui.Click(Ui.Field<Label>(login, "UserAgreementLabel"));

                // Single also asserts that exactly one agreement window opened.
                UserAgreement agreement = Application.OpenForms.OfType<UserAgreement>().Single();
                string text = Ui.Field<RichTextBox>(agreement, "UserAgreementRichTextBox").Text;
                foreach (string key in new[] { "title", "hint", "content_1", "content_7", "companyname" })
                {
                    // Trimmed, since a hint may carry surrounding spaces that the text box does
                    // not keep.
                    Assert.Contains(Ui.Hint(key).Trim(), text);
                }
                Ui.Field<SkinButton>(agreement, "CloseButton").PerformClick();
                // The close button disposes the window, not just hides it.
                Assert.True(agreement.IsDisposed);
            });
        }

        [Fact]
        public void LoginFetchesTheBootFilesAndOpensTheDownloadWindow()
        {
            Process server = StandIns.Server();
            try
            {
                Ui.Run(() =>
                {
                    // Removed first, so the login has to fetch every boot file.
                    if (Directory.Exists(data))
                    {
                        Directory.Delete(data, true);
                    }
                    Login login = Open();
                    LogIn(login, "user", "secret");
                    // The Login window is disposed once the download window has taken over.
                    Ui.WaitFor(() => login.IsDisposed);

                    foreach (string file in Directory.GetFiles(served))
                    {
                        // Every served boot file arrives with the same content.
                        Assert.Equal(Md5(file), Md5(Path.Combine(data, Path.GetFileName(file))));
                    }
                    DownloadForm download = Application.OpenForms.OfType<DownloadForm>().Single();
                    Assert.Equal(new object[] { "Controller F28335", "Drive F28034", "Panel STM32" }, Ui.Field<MyComboBox>(download, "ProductComboBox").Items.Cast<object>());
                    Assert.Equal(new object[] { "F28335-STD", "F28335-NS1" }, Ui.Field<MyComboBox>(download, "NonStandardComboBox").Items.Cast<object>());
                    // These label values belong to the first product, which is selected after
                    // login.
                    Assert.Equal("50", Ui.Field<Label>(download, "BurnTimes").Text);
                    Assert.Equal("2027-12-01", Ui.Field<Label>(download, "ExpiryDate").Text);
                });
            }
            finally
            {
                StandIns.Stop(server);
            }
        }

        [Fact]
        public void LaterLoginDownloadsOnlyTheFilesWhoseMd5Differs()
        {
            Process server = StandIns.Server();
            try
            {
                Ui.Run(() =>
                {
                    Directory.CreateDirectory(data);
                    foreach (string file in Directory.GetFiles(served))
                    {
                        File.Copy(file, Path.Combine(data, Path.GetFileName(file)), true);
                        // An old write time marks each copy, and a file the login does not rewrite
                        // keeps it.
                        File.SetLastWriteTime(Path.Combine(data, Path.GetFileName(file)), new DateTime(2001, 1, 1));
                    }
                    string changed = Path.Combine(data, "F28034_boot1.bin");
                    // Only this file now has a different MD5 from the served copy.
                    File.WriteAllText(changed, "an older boot file");
                    Login login = Open();
                    LogIn(login, "user", "secret");
                    Ui.WaitFor(() => login.IsDisposed);

                    Assert.Equal(Md5(Path.Combine(served, "F28034_boot1.bin")), Md5(changed));
                    // An unchanged file keeps its old write time, so it was not downloaded again.
                    Assert.Equal(new DateTime(2001, 1, 1), File.GetLastWriteTime(Path.Combine(data, "F28335_boot.bin")));
                });
            }
            finally
            {
                StandIns.Stop(server);
            }
        }

        [Fact]
        public void EmptyPasswordShowsItsHintAndPostsNothing()
        {
            using (Responder responder = new Responder((name, form) => "{\"status\":\"1\",\"vkey\":\"k\"}"))
            {
                Ui.Run(() =>
                {
                    Common.BaseUrl = responder.Url + "api/";
                    Login login = Open();
                    // A password of a single space counts as empty.
                    LogIn(login, "user", " ");
                    Ui.WaitFor(() => Ui.Field<Label>(login, "HintLabel").Text == Ui.Hint("checknull"));
                    // The extra wait lets a late request show up in Calls before the check.
                    System.Threading.Thread.Sleep(500);
                    Assert.Empty(responder.Calls);
                });
            }
        }

        [Fact]
        public void LoginStatusOtherThanOneShowsItsHintAndFreesTheWindow()
        {
            using (Responder responder = new Responder((name, form) => "{\"status\":\"3\"}"))
            {
                Ui.Run(() =>
                {
                    Common.BaseUrl = responder.Url + "api/";
                    Login login = Open();
                    LogIn(login, "user", "secret");
                    Ui.WaitFor(() => Ui.Field<Label>(login, "HintLabel").Text == Ui.Hint("login_err_2"));
                    Ui.WaitFor(() => Ui.Field<SkinButton>(login, "LoginButton").Enabled);
                    // Only the login call is made. A refused status does not go on to fetch
                    // anything.
                    Assert.Equal(new[] { "login" }, responder.Calls.Select(c => c.Key));
                });
            }
        }

        [Fact]
        public void NoAnswerShowsTheNetworkHintAndFreesTheWindow()
        {
            Ui.Run(() =>
            {
                // FreePort hands back a port it has just released, so nothing answers there.
                Common.BaseUrl = "http://127.0.0.1:" + StandIns.FreePort() + "/api/";
                Login login = Open();
                LogIn(login, "user", "secret");
                Ui.WaitFor(() => Ui.Field<Label>(login, "HintLabel").Text == Ui.Hint("network_hint"));
                // Both the fields and the button must become usable again after the failure.
                Ui.WaitFor(() => Ui.Field<SkinAlphaWaterTextBox>(login, "UserNameTextBox").Enabled && Ui.Field<SkinButton>(login, "LoginButton").Enabled);
            });
        }

        [Fact]
        public void RememberedPasswordIsSavedEncrypted()
        {
            Ui.Run(() =>
            {
                Common.BaseUrl = "http://127.0.0.1:" + StandIns.FreePort() + "/api/";
                Login login = Open();
                Ui.Field<MyCheckBox>(login, "RememberCheckBox").Checked = true;
                LogIn(login, "user", "secret");
                // The login fails, but the remembered password is still written.
                Ui.WaitFor(() => Ui.Field<Label>(login, "HintLabel").Text == Ui.Hint("network_hint"));

                string ini = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "LoginConfig.ini");
                // The password does not appear in plain text anywhere in the ini file.
                Assert.DoesNotContain("secret", ini);
                LoginConfig.LoadProfile();
                // Read back by LoadProfile, the stored password is 172 characters long and differs
                // from the user name.
                Assert.Equal(172, LoginConfig.G_PASSWORD.Length);
                Assert.NotEqual(LoginConfig.G_USERNAME, LoginConfig.G_PASSWORD);
            });
        }
    }
}
