/*
 * Localizes WinForms forms from XML files under Res/Languages and keeps the chosen language code
 * in the executable's appSettings under DefaultLanguage. LoadLanguage reads that code through
 * GetDefaultLanguage and loads the prompt table into Common.Lang_H. It then builds two lookup
 * tables for the form from the per-language file and walks the control tree, setting Text on
 * controls and HeaderText on grid columns whose lowercased names appear in the tables.
 * GetSetSubControls recurses into container controls, and GetSetHeaderCell fills in grid headers.
 * When loading fails, the stored language is reset to CN, so the next load uses the CN files.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
using System.Collections.Generic;

namespace TalviVia.MyClass
{
    static class LanguageXML
    {
        /// <summary>
        /// These are the only language codes accepted. Each one needs
        /// Res/Languages/&lt;code&gt;.xml for LoadLanguage to succeed, and &lt;code&gt;_H.xml to
        /// fill the prompt table.
        /// </summary>
        static List<string> LanguageList = new List<string>() { "CN", "EN" };

        /// <summary>
        /// 获取默认语言
        /// </summary>
        /// <returns>CN/EN</returns>
        public static string GetDefaultLanguage()
        {
            // Returns the stored code when it is in LanguageList and CN otherwise, and repairs the
            // config as a side effect. For example, DefaultLanguage="JP" is overwritten with CN
            // and the call returns CN, while a missing key is added with value CN. Any exception
            // also returns CN, and the config may then be left unchanged.
            try
            {
                string str = "CN";
                bool isExist = false;
                // Presence is checked by scanning the keys because the missing case must Add the
                // key rather than assign it; Settings["DefaultLanguage"] on an absent key is null.
                foreach (var key in ConfigurationManager.AppSettings)
                {
                    if ((string)key == "DefaultLanguage")
                    {
                        isExist = true;
                        break;
                    }
                }
                if (isExist)
                {
                    string language = ConfigurationManager.AppSettings["DefaultLanguage"].ToString();
                    if (LanguageList.Contains(language))
                    {
                        str = language;
                    }
                    else
                    {
                        // Saving the exe config and then refreshing the appSettings section makes
                        // the new value visible to ConfigurationManager.AppSettings in this
                        // process; without RefreshSection the cached section would keep returning
                        // the old value. str stays CN here.
                        Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                        cfa.AppSettings.Settings["DefaultLanguage"].Value = "CN";
                        cfa.Save(ConfigurationSaveMode.Modified);
                        ConfigurationManager.RefreshSection("appSettings");
                    }
                }
                else
                {
                    Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    cfa.AppSettings.Settings.Add("DefaultLanguage", "CN");
                    cfa.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                }
                return str;
            }
            catch
            {
                return "CN";
            }
        }

        /// <summary>
        /// 设置默认语言
        /// </summary>
        /// <param name="lang">EN/CN</param>
        public static bool SetDefaultLanguage(string lang, out string result)
        {
            // Returns true with "Success" after storing a code from LanguageList. Any other code,
            // null included, returns false with "Illegal" and leaves the config untouched, and a
            // failed write returns false with "Fail: " plus the message. The new code takes effect
            // only when GetDefaultLanguage and LoadLanguage run again; forms already translated
            // keep their text.
            try
            {
                if (LanguageList.Contains(lang))
                {
                    bool isExist = false;
                    foreach (var key in ConfigurationManager.AppSettings)
                    {
                        if ((string)key == "DefaultLanguage")
                        {
                            isExist = true;
                            break;
                        }
                    }
                    // An existing key is overwritten and a missing one is added, followed by the
                    // same save-and-refresh sequence as in GetDefaultLanguage.
                    if (isExist)
                    {
                        Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                        cfa.AppSettings.Settings["DefaultLanguage"].Value = lang;
                        cfa.Save(ConfigurationSaveMode.Modified);
                        ConfigurationManager.RefreshSection("appSettings");
                    }
                    else
                    {
                        Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                        cfa.AppSettings.Settings.Add("DefaultLanguage", lang);
                        cfa.Save(ConfigurationSaveMode.Modified);
                        ConfigurationManager.RefreshSection("appSettings");
                    }
                    result = "Success";
                    return true;
                }
                else
                {
                    result = "Illegal";
                    return false;
                }
            }
            catch(Exception e)
            {
                result = "Fail: " + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Load Language/Tips
        /// </summary>
        /// <param name="form">主窗体/空</param>
        public static bool LoadLanguage(Form form, out string result)
        {
            // Common.Lang_H is replaced before the form tables are checked. It therefore holds the
            // new prompt table, or null if that file is missing or unreadable, even when this call
            // then fails.
            string lang = GetDefaultLanguage();
            Common.Lang_H = ReadXMLPrompt(lang);
            Hashtable hashText = ReadXMLText(form.Name, lang);
            Hashtable hashHeaderText = ReadXMLHeaderText(form.Name, lang);
            // A table is null only when the file is missing, fails to load, or has an entry
            // without its text attribute or with a repeated name. A present but empty table passes
            // and changes nothing. The form keeps its current text, and result is overwritten with
            // "Fail", so the reset's own message is dropped.
            if (hashText == null || hashHeaderText == null)
            {
                SetDefaultLanguage("CN", out result);
                result = "Fail";
                return false;
            }

            // Only the form's direct children are visited here; deeper levels are reached through
            // GetSetSubControls.
            Control.ControlCollection controls = form.Controls;
            try
            {
                foreach (Control control in controls)
                {
                    // Types are compared exactly, so a class derived from Panel or another listed
                    // container is not descended into, although its own Text can still be set
                    // below. TabControl is descended so that its TabPages, and their children, are
                    // handled.
                    if (control.GetType() == typeof(Panel) || control.GetType() == typeof(CCWin.SkinControl.SkinPanel))
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);
                    }
                    else if (control.GetType() == typeof(GroupBox) || control.GetType() == typeof(CCWin.SkinControl.SkinGroupBox))
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);
                    }
                    else if (control.GetType() == typeof(TabControl) || control.GetType() == typeof(CCWin.SkinControl.SkinTabControl))
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);
                    }
                    else if (control.GetType() == typeof(TabPage) || control.GetType() == typeof(CCWin.SkinControl.SkinTabPage))
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);
                    }
                    else if (control.GetType() == typeof(FlowLayoutPanel) || control.GetType() == typeof(CCWin.SkinControl.SkinFlowLayoutPanel))
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);
                    }
                    else if (control.GetType() == typeof(DataGridView) || control.GetType() == typeof(CCWin.SkinControl.SkinDataGridView))
                    {
                        // A grid gets its column headers from the header table, and its own Text
                        // is still looked up below like any other control's.
                        if (control.GetType() == typeof(DataGridView))
                        {
                            GetSetHeaderCell((DataGridView)control, hashHeaderText);
                        }
                        else if (control.GetType() == typeof(CCWin.SkinControl.SkinDataGridView))
                        {
                            GetSetHeaderCell((CCWin.SkinControl.SkinDataGridView)control, hashHeaderText);
                        }
                    }
                    // The lookup uses the lowercased control name against the lowercased keys from
                    // ReadXMLText, so a control named LoginBtn matches name="loginbtn" or
                    // "LOGINBTN". A container is relabelled after its children, which also sets
                    // GroupBox captions and TabPage titles.
                    if (hashText.Contains(control.Name.ToLower()))
                    {
                        control.Text = hashText[control.Name.ToLower()].ToString();
                    }
                }
                // The form caption comes from the same table, keyed by the form's lowercased Name,
                // so the XML needs a Control entry named after the form.
                if (hashText.Contains(form.Name.ToLower()))
                {
                    form.Text = hashText[form.Name.ToLower()].ToString();
                }
                result = "";
                return true;
            }
            catch (Exception e)
            {
                // An exception anywhere in the walk, including one rethrown from a nested
                // container, resets the language to CN and reports its message. Controls already
                // updated keep their new text, so the form can be left partly translated.
                SetDefaultLanguage("CN", out result);
                result = "Fail: " + e.Message;
                return false;
            }
        }

        #region 私有方法
        /// <summary>
        /// TabPage添加子控件
        /// </summary>
        private static void GetSetSubControls(Control.ControlCollection controls, Hashtable hashText, Hashtable hashHeaderText)
        {
            // Applies the same per-type dispatch as LoadLanguage to one level of children and
            // calls itself for nested containers, so it follows the control tree to any depth. An
            // exception is rethrown as a plain Exception carrying the same message, so
            // LoadLanguage's catch sees the message but not the original type or stack.
            try
            {
                foreach (Control control in controls)
                {
                    if (control.GetType() == typeof(Panel) || control.GetType() == typeof(CCWin.SkinControl.SkinPanel))
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);
                    }
                    else if (control.GetType() == typeof(GroupBox) || control.GetType() == typeof(CCWin.SkinControl.SkinGroupBox))
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);
                    }
                    else if (control.GetType() == typeof(TabControl) || control.GetType() == typeof(CCWin.SkinControl.SkinTabControl))
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);
                    }
                    else if (control.GetType() == typeof(TabPage) || control.GetType() == typeof(CCWin.SkinControl.SkinTabPage))
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);
                    }
                    else if (control.GetType() == typeof(FlowLayoutPanel) || control.GetType() == typeof(CCWin.SkinControl.SkinFlowLayoutPanel))
                    {
                        GetSetSubControls(control.Controls, hashText, hashHeaderText);
                    }
                    else if (control.GetType() == typeof(DataGridView) || control.GetType() == typeof(CCWin.SkinControl.SkinDataGridView))
                    {
                        if (control.GetType() == typeof(DataGridView))
                        {
                            GetSetHeaderCell((DataGridView)control, hashHeaderText);
                        }
                        else if (control.GetType() == typeof(CCWin.SkinControl.SkinDataGridView))
                        {
                            GetSetHeaderCell((CCWin.SkinControl.SkinDataGridView)control, hashHeaderText);
                        }
                    }
                    if (hashText.Contains(control.Name.ToLower()))
                    {
                        control.Text = hashText[control.Name.ToLower()].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 加载DataGridView表头
        /// </summary>
        private static void GetSetHeaderCell(DataGridView dataGridView, Hashtable hashHeaderText)
        {
            // Each column's lowercased Name, not its current HeaderText, is matched against the
            // table; columns without an entry keep their header.
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                if (hashHeaderText.Contains(column.Name.ToLower()))
                {
                    column.HeaderText = hashHeaderText[column.Name.ToLower()].ToString();
                }
            }
        }

        /// <summary>
        /// 加载DataGridView表头
        /// </summary>
        private static void GetSetHeaderCell(CCWin.SkinControl.SkinDataGridView dataGridView, Hashtable hashHeaderText)
        {
            // Same matching as the DataGridView overload; the SkinDataGridView's columns are
            // enumerated as DataGridViewColumn.
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                if (hashHeaderText.Contains(column.Name.ToLower()))
                {
                    column.HeaderText = hashHeaderText[column.Name.ToLower()].ToString();
                }
            }
        }

        /// <summary>
        /// 读取XML语言文件
        /// </summary>
        /// <param name="lang">EN/CN</param>
        private static Hashtable ReadXMLText(string frmName, string lang)
        {    
            // Returns null when Res/Languages/<lang>.xml is missing, when it fails to load, or
            // when a matching entry has a name but no text attribute. It also returns null when a
            // name repeats after lowercasing, because Hashtable.Add throws on a duplicate key. The
            // path is relative, so FileInfo resolves it against the process's current directory.
            // Otherwise the result maps lowercased control names to text and may be empty.
            try
            {
                Hashtable hash = new Hashtable();
                XmlReader reader = null;
                if (new FileInfo(@"Res/Languages/" + lang + ".xml").Exists == false)
                {
                    return null;
                }
                else
                {
                    reader = new XmlTextReader(@"Res/Languages/" + lang + ".xml") { XmlResolver = null };
                    XmlDocument doc = new XmlDocument();
                    // With XmlResolver null on both the reader and the document, no external DTDs
                    // or entities referenced by the file are fetched while loading.
                    doc.XmlResolver = null;
                    try
                    {
                        doc.Load(reader);
                    }
                    finally
                    {
                        reader.Close();
                    }
                    // Selects Form elements whose child element Name (an element, since there is
                    // no @) equals frmName, then their Controls/Control children. For frmName
                    // "Login", <Form><Name>Login</Name><Controls><Control name="OkBtn"
                    // text="OK"/></Controls></Form> yields okbtn → OK. A Control without a name
                    // attribute is skipped.
                    foreach (XmlNode node in doc.DocumentElement.SelectNodes("Form[Name='" + frmName + "']/Controls/Control"))
                    {
                        try
                        {
                            XmlNode name = node.SelectSingleNode("@name");
                            XmlNode text = node.SelectSingleNode("@text");
                            if (name != null)
                            {
                                hash.Add(name.InnerText.ToLower(), text.InnerText);
                            }
                        }
                        catch (Exception)
                        {
                            return null;
                        }
                    }
                    reader.Close();
                    return hash;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 读取DataGridView表头语言
        /// </summary>
        private static Hashtable ReadXMLHeaderText(string frmName, string lang)
        {
            try
            {
                // Reads the same <lang>.xml as ReadXMLText, parsing it a second time, but collects
                // Form/DataGridViewCells/DataGridViewCell entries. The same missing-file,
                // missing-attribute and duplicate-name cases return null.
                Hashtable hash = new Hashtable();
                XmlReader reader = null;
                if (new FileInfo(@"Res/Languages/" + lang + ".xml").Exists == false)
                {
                    return null;
                }
                else
                {
                    reader = new XmlTextReader(@"Res/Languages/" + lang + ".xml") { XmlResolver = null };
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    try
                    {
                        doc.Load(reader);
                    }
                    finally
                    {
                        reader.Close();
                    }
                    foreach (XmlNode node in doc.DocumentElement.SelectNodes("Form[Name='" + frmName + "']/DataGridViewCells/DataGridViewCell"))
                    {
                        try
                        {
                            XmlNode name = node.SelectSingleNode("@name");
                            // The attribute is HeaderText with capitals, unlike the lowercase text
                            // used for controls, and XPath matching is case-sensitive.
                            XmlNode text = node.SelectSingleNode("@HeaderText");
                            if (name != null)
                            {
                                hash.Add(name.InnerText.ToLower(), text.InnerText);
                            }
                        }
                        catch (Exception)
                        {
                            return null;
                        }
                    }
                    reader.Close();
                    return hash;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 读取XML提示文件
        /// </summary>
        /// <param name="lang">EN/CN</param>
        private static Hashtable ReadXMLPrompt(string lang)
        {
            try
            {
                // Loads <lang>_H.xml, for example Res/Languages/EN_H.xml, and maps each Hints/Hint
                // name, lowercased, to its text; Hints must be a direct child of the root element.
                // Because keys are lowercased, readers of Common.Lang_H index it with lowercase
                // names such as "title". The null cases match ReadXMLText.
                Hashtable hash = new Hashtable();
                XmlReader reader = null;
                string path = @"Res/Languages/" + lang + "_H" + ".xml";
                if (new FileInfo(path).Exists == false)
                {
                    return null;
                }
                else
                {
                    reader = new XmlTextReader(@"Res/Languages/" + lang + "_H" + ".xml") { XmlResolver = null };
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    try
                    {
                        doc.Load(reader);
                    }
                    finally
                    {
                        reader.Close();
                    }
                    foreach (XmlNode node in doc.DocumentElement.SelectNodes("Hints/Hint"))
                    {
                        try
                        {
                            XmlNode name = node.SelectSingleNode("@name");
                            XmlNode text = node.SelectSingleNode("@text");
                            if (name != null)
                            {
                                hash.Add(name.InnerText.ToLower(), text.InnerText);
                            }
                        }
                        catch (Exception)
                        {
                            return null;
                        }
                    }
                    reader.Close();
                    return hash;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }
}
