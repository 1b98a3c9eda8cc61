/*
 * Main window that merges every chargenmorphcfg.xml found below the configured override directory,
 * together with an embedded default file, into one file in which each resource name appears once.
 * It then checks each referenced name against files on disk and can strip the names it cannot
 * find. A compile runs in a fixed order. GetFileListing in write mode parses each file into
 * l_MorphFiles. MakeList merges entries by name into the master lists. WriteToMorphObject copies
 * those lists into final_morph_config_obj, SerializeXml writes it beside the executable, and the
 * originals are backed up, deleted and replaced by a copy. Paths and options persist in
 * config.ini, and DA_Mode chooses the embedded default and the categories used.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using DA_CharGenMorphCompiler.ERF;
using DA_CharGenMorphCompiler.Global;
using DA_CharGenMorphCompiler.Properties;
using DA_CharGenMorphCompiler.Static_Extens;
using Microsoft.Win32;
using PropertyGridEx;

#endregion

namespace DA_CharGenMorphCompiler
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Directory scanned and written to during a compile. It holds the path for the active mode
        /// only: OverrideDir for DAO, DA2OverrideDir for DA2. It is refreshed whenever a Path
        /// Configuration grid row changes. An empty or nonexistent directory makes GetFileListing
        /// do nothing.
        /// </summary>
        private String OverridePath = "";
        /// <summary>
        /// Set from the FirstRun ini key in the constructor. While true, the initial file listing
        /// is skipped and the first-run prompt is shown, after which FirstRun is written back as 0.
        /// </summary>
        private bool b_IsFirstRun = true;
        /// <summary>
        /// Game mode given to the constructor. It selects the embedded default file, which ini path
        /// feeds OverridePath, which tree categories exist and are written, and whether reference
        /// checking runs after a compile.
        /// </summary>
        private DA_Mode daMode;
        /// <summary>
        /// Executing assembly, kept to open the embedded default chargenmorphcfg resources by their
        /// manifest names.
        /// </summary>
        private Assembly _assembly;
        /// <summary>
        /// Reader shared by GetFileListing, button_GenerateDefaultXML_Click and
        /// GetDefaultCharGenResources. Each of these opens it on an embedded resource and closes it
        /// when it is done with that resource.
        /// </summary>
        private StreamReader _textStreamReader;

        /// <summary>
        /// Builds the form in this order: controls, singleton, mode label text, load or creation of
        /// config.ini, the override-directory guard, serializer and collections, grid rows, saved
        /// settings, title, initial listing and the first-run prompt. Everything after the guard is
        /// skipped when b_Close is set. On that path l_MorphFiles and the grid rows are never
        /// created, and Form1_Load closes the window.
        /// </summary>
        public FrmMain(DA_Mode mode)
        {
            // Must run first, because every later step reads or writes designer controls such as
            // the checkboxes and the property grid.
            InitializeComponent();

            _assembly = Assembly.GetExecutingAssembly();
            // Assigned before the first try block so that every catch handler below can log
            // through it.
            global_sing = Global_Singleton.Instance;

            daMode = mode;
            // Only renames the default-XML button in DA2 mode. The DA2 trimming of the category
            // trees happens later, in Form1_Load.
            CheckCurrentMode();

            // config.ini lives in the application's startup folder, the same folder that receives
            // the compiled file and the backups.
            var s_iniPath = System.IO.Path.Combine(Application.StartupPath, "config.ini");
            ini_file = new IniFile(s_iniPath);
            // An existing file is loaded as it is. Missing sections or keys are not added here, so
            // later lookups depend on the file already holding them.
            if (ini_file.Exists())
            {
                ini_file.Load();
            }
            else //ini doesn't exist, write values anyway.
            {
                // A fresh file gets both path keys empty, FirstRun set to 1 so that the autodetect
                // branch below runs, and default option flags.
                var section1 = new IniSection();
                section1.Add("OverrideDir", "");
                section1.Add("DA2OverrideDir", "");

                ini_file.Add("Paths", section1);

                var section2 = new IniSection {{"FirstRun", "1"}};

                ini_file.Add("InitialSetup", section2);

                // These three keys mirror the three option checkboxes. The constructor reads them
                // back only when FirstRun is 0, and Form1_FormClosing writes them from the
                // checkboxes.
                var section3 = new IniSection
                {
                    {"BackupXML", "0"},
                    {"DoNotPopulatePreview", "0"},
                    {"WriteToLog", "1"}
                };

                ini_file.Add("Config", section3);

                // Saved at once, so the next start finds the file and takes the load branch.
                ini_file.Save();
            }

            // Verify user does not run the application from the override directory.
            try
            {
                // A plain, case-sensitive string match against the default Documents override
                // folders of both games. A startup path that differs only in letter case or in
                // separators does not trigger the guard.
                if (Application.StartupPath ==
                    (Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                     @"\BioWare\Dragon Age\packages\core\override") ||
                    Application.StartupPath ==
                    (Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                     @"\BioWare\Dragon Age 2\packages\core\override"))
                {
                    MessageBox.Show("CharGenMorph Compiler has detected that you are running the application from " +
                                    "the Override directory - this has been known to cause problems. \n" +
                                    "Please move the application to a location outside of the Override Directory and run the program again.\n" +
                                    "CharGenMorph Compiler will now close.",
                        "Cannot execute within Override Directory",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    // Setting b_Close skips the rest of the constructor. It also makes Form1_Load
                    // close the form and makes Form1_FormClosing skip saving settings, because the
                    // grid rows it reads were never added.
                    b_Close = true;
                }
            }
            catch (Exception e)
            {
                // If GetFolderPath or the comparison throws, the error is logged and shown, but
                // b_Close stays false and start-up carries on normally.
                global_sing.Log(e.Message + "\n" +
                                e.Data + "\n" +
                                e.InnerException + "\n" +
                                e.Source + "\n" +
                                e.StackTrace + "\n" +
                                e.TargetSite);

                MessageBox.Show(@"Couldn't detect the User Environment folder path." + "\n" +
                                e.Message + "\n" +
                                e.InnerException);
            }

            if (!b_Close)
            {
                // Construct xml file serialiser object
                try
                {
                    // A single serializer for morph_config is built here and reused for every read
                    // and write. If construction fails, the error is only logged and xSerial stays
                    // null, so every later deserialize or serialize call throws.
                    xSerial = new XmlSerializer(typeof(morph_config));
                }
                catch (Exception ex)
                {
                    global_sing.Log(ex.Message + "\n" +
                                    ex.Data + "\n" +
                                    ex.InnerException + "\n" +
                                    ex.Source + "\n" +
                                    ex.StackTrace + "\n" +
                                    ex.TargetSite);
                }

                // Initialise lists/arrays for whole package
                l_MorphFiles = new Dictionary<string, morph_config>();
                // These collections are created only here, after the guard, so they stay null when
                // the guard has asked for the form to close.
                XML_Comparison_List = new List<string>();

                // Row 0 holds the DAO override path and row 1 the DA2 path. The constructor, the
                // grid change handler and Form1_FormClosing all address the rows by these indexes,
                // so the order in which they are added must stay the same.
                propertyGridEx1.Item.Add("My Documents Dragon Age Override Path", "", false, "Dragon Age Paths",
                    "This is the path to your Dragon Age override directory stored in 'My Documents'. " +
                    @"This is usually My Documents\BioWare\Dragon Age\packages\core\override. ", true);
                // Item.Count - 1 is the row just added. Its folder browser lets the user pick the
                // directory instead of typing it.
                propertyGridEx1.Item[propertyGridEx1.Item.Count - 1].UseFolderBrowser = true;

                propertyGridEx1.Item.Add("My Documents Dragon Age 2 Override Path", "", false, "Dragon Age 2 Paths",
                    "This is the path to your Dragon Age 2 override directory stored in 'My Documents'. " +
                    @"This is usually My Documents\BioWare\Dragon Age 2\packages\core\override. ", true);
                propertyGridEx1.Item[propertyGridEx1.Item.Count - 1].UseFolderBrowser = true;

                // Load ini settings
                try
                {
                    // Attempt to load parameters
                    switch (daMode)
                    {
                        // OverridePath takes only the active mode's key. The other mode's path
                        // still sits in the grid and the ini, and it is saved back unchanged.
                        case DA_Mode.DAO:
                            OverridePath = ini_file["Paths"]["OverrideDir"];
                            break;
                        case DA_Mode.DA2:
                            OverridePath = ini_file["Paths"]["DA2OverrideDir"];
                            break;
                    }
                    // Check for First Run
                    if (ini_file["InitialSetup"]["FirstRun"] == "1")
                    {
                        // Attempt to autodetect path
                        propertyGridEx1.Item[0].Value = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                                                        @"\BioWare\Dragon Age\packages\core\override";
                        // On first run both rows are filled with the default Documents override
                        // folders of the two games, whether or not those folders exist. The prompt
                        // at the end of the constructor asks the user to check them.
                        propertyGridEx1.Item[1].Value = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                                                        @"\BioWare\Dragon Age 2\packages\core\override";

                        //Set config values
                        ini_file["Paths"]["OverrideDir"] = propertyGridEx1.Item[0].Value.ToString();
                        ini_file["Paths"]["DA2OverrideDir"] = propertyGridEx1.Item[1].Value.ToString();
                        // Saved straight away, so the guessed paths are on disk even if the user
                        // closes the form without editing the grid.
                        ini_file.Save();

                        //reload
                        switch (daMode)
                        {
                            // Re-read from the ini so that OverridePath holds the autodetected
                            // path for the active mode.
                            case DA_Mode.DAO:
                                OverridePath = ini_file["Paths"]["OverrideDir"];
                                break;
                            case DA_Mode.DA2:
                                OverridePath = ini_file["Paths"]["DA2OverrideDir"];
                                break;
                        }

                        // FirstRun itself is reset to 0 only at the end of the constructor, after
                        // the prompt. Until then the ini still says 1.
                        b_IsFirstRun = true;
                    }
                    else
                    {
                        // Populate Variables
                        b_IsFirstRun = false;
                        // Any stored value other than "0" counts as checked, for this key and for
                        // the two below.
                        if (ini_file["Config"]["BackupXML"] == "0")
                        {
                            checkBox_BackupXmls.Checked = false;
                        }
                        else
                        {
                            checkBox_BackupXmls.Checked = true;
                        }
                        if (ini_file["Config"]["DoNotPopulatePreview"] == "0")
                        {
                            check_PreviewXMLStruct.Checked = false;
                        }
                        else
                        {
                            check_PreviewXMLStruct.Checked = true;
                        }
                        if (ini_file["Config"]["WriteToLog"] == "0")
                        {
                            checkBox_Log.Checked = false;
                        }
                        else
                        {
                            // Changing Checked raises checkBox_Log_CheckedChanged, which turns
                            // logging on in the singleton. Leaving the box at its designer default
                            // of unchecked raises no event, so in that case the singleton keeps
                            // whatever logging setting it already had.
                            checkBox_Log.Checked = true;
                        }
                    }

                    // Populate Path Fields in Path Configuration tab.
                    if (!String.IsNullOrWhiteSpace(ini_file["Paths"]["OverrideDir"] + ini_file["Paths"]["DA2OverrideDir"]))
                    {
                        // Filled when either mode's path is set, so that saving the grid keeps the
                        // other mode's path when the active one is blank.
                        propertyGridEx1.Item[0].Value = ini_file["Paths"]["OverrideDir"];
                        propertyGridEx1.Item[1].Value = ini_file["Paths"]["DA2OverrideDir"];
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in this block is only logged. Start-up continues with whatever
                    // fields and controls were set before it was thrown.
                    global_sing.Log(ex.Message + "\n" +
                                    ex.Data + "\n" +
                                    ex.InnerException + "\n" +
                                    ex.Source + "\n" +
                                    ex.StackTrace + "\n" +
                                    ex.TargetSite);
                }

                // Set the Form title with the version number
                Text += " v" + global_sing.currVersion + " - coded by SelviTo";
                // The title suffix shows the mode the form is running in, next to the version
                // taken from the singleton.
                if (daMode == DA_Mode.DAO)
                {
                    Text += " - DA:O Mode";
                }
                else if (daMode == DA_Mode.DA2)
                {
                    Text += " - DA2 Mode";
                }
                label_Version.Text += " v" + global_sing.currVersion;

                try
                {
                    // Run the initial file listing.
                    // Do not populate candidate file list if this is the first run and do not rebuild lists.
                    // Rebuild the lists only during a compilation.
                    if (!b_IsFirstRun)
                    {
                        // On a normal start the Detected xml files tree is filled in read mode,
                        // which lists paths without parsing them. Parsing happens only when a
                        // compile calls GetFileListing in write mode.
                        GetFileListing(false, true);
                    }
                }
                catch (Exception ex)
                {
                    global_sing.Log(ex.Message + "\n" +
                                    ex.Data + "\n" +
                                    ex.InnerException + "\n" +
                                    ex.Source + "\n" +
                                    ex.StackTrace + "\n" +
                                    ex.TargetSite);
                    // Listing errors, such as a folder the user cannot read, are logged and shown
                    // but do not stop the form from opening.
                    MessageBox.Show(ex.Message + "\n" +
                                    ex.InnerException + "\n" +
                                    ex.TargetSite + "\n" +
                                    ex.Source + "\n" +
                                    ex.GetBaseException(),
                        "Error encountered",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                //  Finish setup
                UpdateStatusBar("Ready");

                if (b_IsFirstRun)
                {
                    // Shown only on first run. Answering No still clears FirstRun below, so the
                    // prompt never comes back.
                    if (
                        MessageBox.Show(
                            @"Since this is your first time running CharGenMorph Compiler, please ensure your paths to the My Documents override are setup correctly." +
                            "\n\n" +
                            "CharGenMorph Compiler has attempted to autodetect these for you. " +
                            "\n" +
                            @"Would you like to verify these now? (recommended)" + "\n" + "This step only needs to be performed once.",
                            "First Run Configuration.",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Lists the files found under the autodetected path, then switches to the
                        // Path Configuration tab so the user can check or correct the paths.
                        GetFileListing(false, true);
                        UpdateStatusBar("Ready");
                        tabControl1.SelectedTab = tabControl1.TabPages["tabPage2"];
                    }
                    //disable first run now.
                    ini_file["InitialSetup"]["FirstRun"] = "0";
                    // Persisting FirstRun as 0 means the next start reads the saved option flags
                    // instead of autodetecting paths again.
                    ini_file.Save();
                }
            }
        }

        /// <summary>
        /// Adjusts control text for DA2 mode. DAO mode keeps the designer text.
        /// </summary>
        private void CheckCurrentMode()
        {
            if (daMode == DA_Mode.DA2)
            {
                button_GenerateDefaultXML.Text = "Generate default DA2 chargenmorphcfg.xml";
            }
        }

        /// <summary>
        /// Parsed files keyed by full path, plus one Internal_CharGen entry for the embedded
        /// default. Entries are added in the same order as the nodes under Files, and MakeList
        /// relies on that match. Only GetFileListing in write mode fills it, and WipeLists empties
        /// it.
        /// </summary>
        private Dictionary<string, morph_config> l_MorphFiles;
        private List<string> XML_Comparison_List;
        /// <summary>
        /// Each Master*List holds the merged entries of one category. Each is paired with a name
        /// list that records the same names in the same order. MakeList checks the name list for
        /// duplicates, so both lists must always be added to together. MakeList creates them, so
        /// they are null until the first compile.
        /// </summary>
        private List<morph_configHeadsResource> MasterHeadList_HumanMale;
        private List<string> MasterHeadResourceNameList_HumanMale;
        private List<morph_configHeadsResource1> MasterHeadList_HumanFemale;
        private List<string> MasterHeadResourceNameList_HumanFemale;
        private List<morph_configHeadsResource2> MasterHeadList_DwarfMale;
        private List<string> MasterHeadResourceNameList_DwarfMale;
        private List<morph_configHeadsResource3> MasterHeadList_DwarfFemale;
        private List<string> MasterHeadResourceNameList_DwarfFemale;
        private List<morph_configHeadsResource4> MasterHeadList_ElfMale;
        private List<string> MasterHeadResourceNameList_ElfMale;
        private List<morph_configHeadsResource5> MasterHeadList_ElfFemale;
        private List<string> MasterHeadResourceNameList_ElfFemale;

        /// <summary>
        /// Hair lists follow the same pairing of entry list and name list as the head lists above.
        /// </summary>
        private List<morph_configHairsResource> MasterHairList_HumanMale;
        private List<string> MasterHairResourceNameList_HumanMale;
        private List<morph_configHairsResource1> MasterHairList_HumanFemale;
        private List<string> MasterHairResourceNameList_HumanFemale;
        private List<morph_configHairsResource2> MasterHairList_DwarfMale;
        private List<string> MasterHairResourceNameList_DwarfMale;
        private List<morph_configHairsResource3> MasterHairList_DwarfFemale;
        private List<string> MasterHairResourceNameList_DwarfFemale;
        private List<morph_configHairsResource4> MasterHairList_ElfMale;
        private List<string> MasterHairResourceNameList_ElfMale;
        private List<morph_configHairsResource5> MasterHairList_ElfFemale;
        private List<string> MasterHairResourceNameList_ElfFemale;

        /// <summary>
        /// Beard lists exist only for human and dwarf males. In DA2 mode only the human list is
        /// written to the output.
        /// </summary>
        private List<morph_configBeardsResource> MasterBeardList_HumanMale;
        private List<string> MasterBeardResourceNameList_HumanMale;
        private List<morph_configBeardsResource1> MasterBeardList_DwarfMale;
        private List<string> MasterBeardResourceNameList_DwarfMale;

        /// <summary>
        /// Colour, tattoo and skin categories sit directly under morph_config rather than under a
        /// per-race container. Each has its own numbered resource type.
        /// </summary>
        private List<morph_configResource> MasterHairColorList;
        private List<string> MasterHairColorResourceNameList;
        private List<morph_configResource1> MasterSkinColorList;
        private List<string> MasterSkinColorResourceNameList;
        private List<morph_configResource2> MasterEyesColorList;
        private List<string> MasterEyesColorResourceNameList;
        private List<morph_configResource3> MasterEyes_MakeupColorList;
        private List<string> MasterEyes_MakeupColorsResourceNameList;
        private List<morph_configResource4> MasterBlush_MakeupColorList;
        private List<string> MasterBlush_MakeupColorsResourceNameList;
        private List<morph_configResource5> MasterLip_MakeupColorList;
        private List<string> MasterLip_MakeupColorsResourceNameList;
        private List<morph_configResource6> MasterBrow_StubbleColorList;
        private List<string> MasterBrow_StubbleColorsResourceNameList;
        private List<morph_configResource7> MasterCrew_CutColorList;
        private List<string> MasterCrew_CutColorsResourceNameList;
        private List<morph_configResource8> MasterTattooColorList;
        private List<string> MasterTattooColorsResourceNameList;
        private List<morph_configResource9> MasterTattooList;
        private List<string> MasterTattooResourceNameList;
        private List<morph_configResource10> MasterSkinList;
        private List<string> MasterSkinResourceNameList;

        /// <summary>
        /// The merged document that PrepareFields and WriteToMorphObject build and SerializeXml
        /// writes. Each compile replaces it with a new object.
        /// </summary>
        private morph_config final_morph_config_obj;

        /// <summary>
        /// Shared singleton used for logging, for the logging on/off switch and for the version
        /// string in the title.
        /// </summary>
        private Global_Singleton global_sing;

        /// <summary>
        /// Set only by the constructor's override-directory guard. It tells Form1_Load to close the
        /// window and Form1_FormClosing not to save settings.
        /// </summary>
        private bool b_Close;
        /// <summary>
        /// Result flag of Does_Tree_Contain_Bad_Refs. That recursion only ever sets it to true, so
        /// RemoveBadReferences clears it before each scan.
        /// </summary>
        private bool b_FoundBadRef;

        /// <summary>
        /// Built once in the constructor; DeserializeXml, DeserializeXmlFromStream and SerializeXml
        /// all share it.
        /// </summary>
        private XmlSerializer xSerial;

        /// <summary>
        /// Parsed config.ini with the sections Paths, InitialSetup and Config. Changes reach disk
        /// only when Save is called.
        /// </summary>
        private IniFile ini_file;

        /// <summary>
        /// Handles the main compile button. It first rescans the override directory in read mode to
        /// decide what to do. Several files are merged. A single file is parsed, merged with the
        /// embedded default and rewritten so its references can be checked. No files shows an
        /// error. The whole compile sequence runs inside one try block, so any failure, including
        /// an unreadable XML file, skips every later step and is reported in one message box.
        /// </summary>
        private void button_CompileConflicting_Click(object sender, EventArgs e)
        {
            var b_DoCompile = false;
            var b_DoBadReferencesMaker = false;
            var b_OneXML = false;

            // Stays disabled until a DAO compile succeeds, because RemoveBadReferences works on
            // the References tree that this compile fills.
            button_RemoveBadRefs.Enabled = false;

            // Disabled for the whole run. UpdateStatusBar pumps window messages with DoEvents, so
            // without this a second click could start another compile part way through.
            button_CompileConflicting.Enabled = false;

            // After this read-mode scan, the Files node holds only override paths, without the
            // embedded default, so the counts tested below are counts of real files.
            ScanForXMLFiles();

            if (treeView_DetectedXmls.Nodes["Files"].Nodes.Count > 1)
            {
                // An existing override directory is required before several files are merged and
                // their originals deleted.
                if (Directory.Exists(OverridePath))
                {
                    if (String.IsNullOrWhiteSpace(OverridePath))
                    {
                        MessageBox.Show("Please configure Override path before attempting to compile.",
                            "Error - Paths not configured",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    else
                    {
                        b_DoCompile = true;
                    }
                }
                else
                {
                    MessageBox.Show(
                        "One or more of the target directories do not exist. Please check the Dragon Age and My Documents paths are correct in Path Configuration.",
                        "Directories do not exist error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            else if (treeView_DetectedXmls.Nodes["Files"].Nodes.Count == 1)
            {
                // A single file still goes through the full compile. Merging it with the embedded
                // default rewrites it in the program's own layout and makes the reference check
                // run.
                b_DoCompile = true;
                b_OneXML = true;
            }
            else if (treeView_DetectedXmls.Nodes["Files"].Nodes.Count == 0)
            {
                // A count of zero also results when the override path is blank or the directory is
                // missing, because GetFileListing then adds no nodes after WipeControls cleared
                // them.
                MessageBox.Show("No chargenmorphcfg.xml files detected. Nothing to compile/check.",
                    "No xml files detected",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            // The steps below must keep their order, because each one reads what the one before it
            // set.
            if (b_DoCompile)
            {
                try
                {
                    // Clears the Files node. The write-mode GetFileListing that follows then puts
                    // the embedded default at node 0 and parses every override file. After that,
                    // MakeList merges the files, PrepareFields and WriteToMorphObject build
                    // final_morph_config_obj, and SerializeXml writes it to chargenmorphcfg.xml in
                    // the startup folder.
                    WipeControls();

                    // Get filelisting again in write mode.
                    GetFileListing(true, false);

                    // Compare Heads
                    MakeList();

                    // Create new morph_config object and populate it with values from the lists.
                    final_morph_config_obj = PrepareFields(new morph_config());

                    //write the final morph config object
                    WriteToMorphObject(ref final_morph_config_obj);

                    // Write the compiled file next to the application.
                    SerializeXml(Application.StartupPath + @"\chargenmorphcfg.xml", final_morph_config_obj);

                    // Reference checking runs only in DAO mode. It scans the override directory
                    // before DeleteOldFiles removes the originals, so those files are still among
                    // the candidates it compares against.
                    if (daMode == DA_Mode.DAO)
                    {
                        // Do references list only for DAO
                        List_To_ReferencesGrid();
                    }

                    // Backs up and then deletes every file listed under Files. If backups are
                    // switched off, the originals exist nowhere else from this point on.
                    DeleteOldFiles();

                    // The compiled file is copied into the override directory unless the two path
                    // strings are already equal. CopyFileTo replaces any existing file and
                    // rethrows on failure, and that exception lands in the catch below.
                    if (
                        System.IO.Path.Combine(OverridePath, "chargenmorphcfg.xml") !=
                        (Application.StartupPath + @"\chargenmorphcfg.xml"))
                    {
                        UpdateStatusBar("Copying compiled chargenmorphcfg.xml to override directory");
                        CopyFileTo(Application.StartupPath + @"\chargenmorphcfg.xml",
                            OverridePath + @"\chargenmorphcfg.xml");
                    }

                    // Clean structures for future compiles (prevent dupe values)
                    WipeLists();

                    // Refresh file list
                    UpdateStatusBar("Refreshing file list");
                    // WipeLists has just emptied the merged data. This read-mode listing shows
                    // what is left in the override directory, which after a successful copy is the
                    // compiled file.
                    GetFileListing(false, false);

                    UpdateStatusBar("Operation completed successfully");

                    // The wording depends on whether the run merged several files or rewrote a
                    // single one. In DAO mode both messages say the References tab follows.
                    if (b_OneXML == false)
                    {
                        var s_message = "All Xmls successfully compiled into singular file in " +
                                        Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                                        @"\Bioware\Dragon Age\packages\core\override\";
                        if (daMode == DA_Mode.DAO)
                        {
                            s_message += "\n\nProceeding to References tab.";
                        }

                        MessageBox.Show(
                            s_message,
                            "Operation completed",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    else
                    {
                        var s_message = "chargenmorphcfg.xml file verified";
                        if (daMode == DA_Mode.DAO)
                        {
                            s_message += ", proceeding to References tab.";
                        }

                        MessageBox.Show(s_message,
                            "Operation completed",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }

                    if (daMode == DA_Mode.DAO)
                    {
                        // Only a successful DAO run sets this flag, so the removal button is
                        // enabled only while the References tree matches the file that was just
                        // written.
                        b_DoBadReferencesMaker = true;

                        // Switch to Bad references panel
                        tabControl1.SelectedTab = tabControl1.TabPages["tabPage_Refs"];
                    }
                }
                catch (Exception ex)
                {
                    var s_extraMessage = "";
                    if (ex is InvalidOperationException)
                    {
                        // XmlSerializer reports where parsing failed as "(line, position)" in its
                        // message. A message ending "(3, 15)." gives linePositionParts[0] = "3" and
                        // linePositionParts[1] = " 15"; a message without them gives an empty string.
                        var linePosStart = ex.Message.IndexOf("(") + 1;
                        // When no closing parenthesis is found, IndexOf returns -1. Math.Max then
                        // clamps the end to the start, so Substring gets a length of zero instead
                        // of a negative one.
                        var linePosEnd = Math.Max(ex.Message.IndexOf(")"), linePosStart);
                        var linePosition = ex.Message.Substring(linePosStart, linePosEnd - linePosStart);
                        var linePositionParts = linePosition.Split(',');
                        // The file name is added only when DeserializeXml tagged the exception
                        // with FileDeserializeError. Other InvalidOperationExceptions, such as
                        // serializer construction errors, get only a blank line.
                        s_extraMessage = ex.Data.Contains("FileDeserializeError")
                            ? ex.Data["FileDeserializeError"] +
                              " - Invalid character encountered in xml file - check in the vicinity of line number " +
                              linePositionParts[0] + ", position" + linePositionParts[1] +
                              " to track down the problem in the xml file.\n\n"
                            : "\n\n";
                    }
                    global_sing.Log(ex.Message + "\n " + s_extraMessage +
                                    ex.InnerException + "\n" +
                                    ex.TargetSite + "\n" +
                                    ex.Source + "\n" +
                                    ex.GetBaseException());
                    MessageBox.Show(ex.Message + "\n " + s_extraMessage +
                                    ex.InnerException + "\n" +
                                    ex.TargetSite + "\n" +
                                    ex.Source + "\n" +
                                    ex.GetBaseException(),
                        "Error encountered",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    button_CompileConflicting.Enabled = true;
                }
            }

            // Re-enabled after the try block on every path, whether the run succeeded, failed or
            // never compiled.
            button_CompileConflicting.Enabled = true;

            if (b_DoBadReferencesMaker)
            {
                button_RemoveBadRefs.Enabled = true;
            }
        }

        /// <summary>
        /// Empties only the Files node. The References and Final XML Structure trees are cleared by
        /// PopulateTree itself.
        /// </summary>
        private void WipeControls()
        {
            treeView_DetectedXmls.Nodes["Files"].Nodes.Clear();
        }

        /// <summary>
        /// Empties every collection MakeList fills, so the next compile starts from nothing and no
        /// names carry over. It may run only after MakeList has created the master lists, because
        /// before the first compile they are null.
        /// </summary>
        private void WipeLists()
        {
            l_MorphFiles.Clear();
            XML_Comparison_List.Clear();

            MasterHeadList_HumanMale.Clear();
            MasterHeadResourceNameList_HumanMale.Clear();

            MasterHeadList_HumanFemale.Clear();
            MasterHeadResourceNameList_HumanFemale.Clear();

            MasterHeadList_DwarfMale.Clear();
            MasterHeadResourceNameList_DwarfMale.Clear();

            MasterHeadList_DwarfFemale.Clear();
            MasterHeadResourceNameList_DwarfFemale.Clear();

            MasterHeadList_ElfMale.Clear();
            MasterHeadResourceNameList_ElfMale.Clear();

            MasterHeadList_ElfFemale.Clear();
            MasterHeadResourceNameList_ElfFemale.Clear();

            // End Heads

            MasterHairList_HumanMale.Clear();
            MasterHairResourceNameList_HumanMale.Clear();

            MasterHairList_HumanFemale.Clear();
            MasterHairResourceNameList_HumanFemale.Clear();

            MasterHairList_DwarfMale.Clear();
            MasterHairResourceNameList_DwarfMale.Clear();

            MasterHairList_DwarfFemale.Clear();
            MasterHairResourceNameList_DwarfFemale.Clear();

            MasterHairList_ElfMale.Clear();
            MasterHairResourceNameList_ElfMale.Clear();

            MasterHairList_ElfFemale.Clear();
            MasterHairResourceNameList_ElfFemale.Clear();

            // End Hairs

            MasterBeardList_HumanMale.Clear();
            MasterBeardResourceNameList_HumanMale.Clear();

            MasterBeardList_DwarfMale.Clear();
            MasterBeardResourceNameList_DwarfMale.Clear();

            // End Beards

            MasterHairColorList.Clear();
            MasterHairColorResourceNameList.Clear();

            MasterSkinColorList.Clear();
            MasterSkinColorResourceNameList.Clear();

            MasterEyesColorList.Clear();
            MasterEyesColorResourceNameList.Clear();

            MasterEyes_MakeupColorList.Clear();
            MasterEyes_MakeupColorsResourceNameList.Clear();

            MasterBlush_MakeupColorList.Clear();
            MasterBlush_MakeupColorsResourceNameList.Clear();

            MasterLip_MakeupColorList.Clear();
            MasterLip_MakeupColorsResourceNameList.Clear();

            MasterBrow_StubbleColorList.Clear();
            MasterBrow_StubbleColorsResourceNameList.Clear();

            MasterCrew_CutColorList.Clear();
            MasterCrew_CutColorsResourceNameList.Clear();

            MasterTattooColorList.Clear();
            MasterTattooColorsResourceNameList.Clear();

            MasterTattooList.Clear();
            MasterTattooResourceNameList.Clear();

            MasterSkinList.Clear();
            MasterSkinResourceNameList.Clear();
        }

        /// <summary>
        /// When the backup box is checked, copies each listed override file into a timestamped
        /// folder under backup in the startup folder, then deletes every listed file. A backup copy
        /// that throws ends the method before the delete loop, so in that case no original is
        /// removed.
        /// </summary>
        private void DeleteOldFiles()
        {
            // The folder name is the local time in the form day_month_year__hour_minute_second_,
            // followed by the mode name and a separator. hh is the 12-hour clock, so runs twelve
            // hours apart at the same clock time produce the same stamp.
            var s_dayTime = DateTime.Now.ToString("dd_MM_yyyy__hh_mm_ss_") + daMode + @"\";
            // Check for check state
            if (checkBox_BackupXmls.CheckState == CheckState.Checked)
            {
                UpdateStatusBar("Backing up old XML files");
                MakeDir("backup", false);
                MakeDir(@"backup\" + s_dayTime, false);
                // Starts at 1 because node 0 is the Internal_CharGen entry, which has no file of
                // its own to back up.
                for (var r = 1; r < treeView_DetectedXmls.Nodes["Files"].Nodes.Count; r++)
                {
                    var i_dupeCounter = 1;

                    // The backup folder is named after the file's parent directory. For
                    // ...\override\modA\chargenmorphcfg.xml, pathParts[Length - 2] is "modA".
                    // Either separator splits, as Mono lists paths with '/'.
                    var pathParts = Regex.Split(treeView_DetectedXmls.Nodes["Files"].Nodes[r].Text, @"[\\/]");
                    var s_parDuringBU = pathParts[pathParts.Length - 2];
                    if (
                        Directory.Exists(System.IO.Path.Combine(Application.StartupPath,
                            @"backup\" + s_dayTime + s_parDuringBU)))
                    {
                        // When two files have parent folders of the same name, the later one gets
                        // a numbered suffix. For example, if a folder named modA already exists
                        // under the stamp, the loop tries modA_1, then modA_2, and so on, and uses
                        // the first name that does not exist yet.
                        while (Directory.Exists(
                            System.IO.Path.Combine(Application.StartupPath,
                                @"backup\" + s_dayTime + s_parDuringBU + "_" + i_dupeCounter)))
                        {
                            i_dupeCounter++;
                        }

                        MakeDir(@"backup\" + s_dayTime + s_parDuringBU + "_" + i_dupeCounter, false);
                        CopyFileTo(treeView_DetectedXmls.Nodes["Files"].Nodes[r].Text, System.IO.Path.Combine(Application.StartupPath,
                            @"backup\" + s_dayTime + s_parDuringBU + "_" + i_dupeCounter + @"\chargenmorphcfg.xml"));
                    }
                    else
                    {
                        MakeDir(@"backup\" + s_dayTime + s_parDuringBU, false);
                        CopyFileTo(treeView_DetectedXmls.Nodes["Files"].Nodes[r].Text, System.IO.Path.Combine(Application.StartupPath,
                            @"backup\" + s_dayTime + s_parDuringBU + @"\chargenmorphcfg.xml"));
                    }
                }
            }

            // Delete old files
            UpdateStatusBar("Removing redundant Xml files");
            // Runs over every node, node 0 included. The text of node 0 is Internal_CharGen, a
            // relative name with no matching file in normal use, and File.Delete does not throw
            // for a file that does not exist.
            for (var s = 0; s < treeView_DetectedXmls.Nodes["Files"].Nodes.Count; s++)
            {
                // Lets the window repaint between deletions during the synchronous loop.
                Application.DoEvents();
                File.Delete(treeView_DetectedXmls.Nodes["Files"].Nodes[s].Text);
            }
        }

        /// <summary>
        /// Relative names are placed under the application's startup folder.
        /// Directory.CreateDirectory builds any missing parent folders and does nothing when the
        /// folder already exists.
        /// </summary>
        private void MakeDir(String newDir, Boolean Abs_Path)
        {
            if (!Abs_Path)
            {
                Directory.CreateDirectory(System.IO.Path.Combine(Application.StartupPath, newDir));
            }
            else
            {
                Directory.CreateDirectory(newDir);
            }
        }

        /// <summary>
        /// Copies one file and replaces the destination. When source and destination are the same
        /// string the copy is skipped, since deleting the destination first would delete the
        /// source.
        /// </summary>
        private void CopyFileTo(String sourceFile, String destinationFile)
        {
            try
            {
                if (sourceFile != destinationFile)
                {
                    // File.Copy without the overwrite flag throws when the destination already
                    // exists, so an existing destination is deleted first.
                    if (File.Exists(destinationFile))
                    {
                        File.Delete(destinationFile);
                    }
                    File.Copy(sourceFile, destinationFile);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown, so a failed copy stops the caller before it
                // deletes the originals or reports success; the caller shows the error.
                global_sing.Log(ex.Message + "\n" +
                                ex.Data + "\n" +
                                ex.InnerException + "\n" +
                                ex.Source + "\n" +
                                ex.StackTrace + "\n" +
                                ex.TargetSite);
                throw;
            }
        }

        /// <summary>
        /// Gives the new morph_config empty heads, hairs and beards containers and top-level arrays
        /// sized to the master lists. WriteToMorphObject replaces those arrays but fills the
        /// containers, so this call must come first or the containers would be null there.
        /// </summary>
        private morph_config PrepareFields(morph_config morph_file)
        {
            UpdateStatusBar("Preparing morph_config object");

            // Heads
            morph_file.heads = new morph_configHeads();

            // Hairs
            morph_file.hairs = new morph_configHairs();

            // Beards
            morph_file.beards = new morph_configBeards();

            // Each array gets the length of its master list, but WriteToMorphObject assigns a
            // fresh array from ToArray in both modes, so these allocations are overwritten.
            morph_file.hair_colors = new morph_configResource[MasterHairColorList.Count];

            morph_file.skin_colors = new morph_configResource1[MasterSkinColorList.Count];

            morph_file.eyes_colors = new morph_configResource2[MasterEyesColorList.Count];

            morph_file.eyes_makeup_colors = new morph_configResource3[MasterEyes_MakeupColorList.Count];

            morph_file.blush_makeup_colors = new morph_configResource4[MasterBlush_MakeupColorList.Count];

            morph_file.lip_makeup_colors = new morph_configResource5[MasterLip_MakeupColorList.Count];

            morph_file.brow_stubble_colors = new morph_configResource6[MasterBrow_StubbleColorList.Count];

            morph_file.crew_cut_colors = new morph_configResource7[MasterCrew_CutColorList.Count];

            morph_file.tattoo_colors = new morph_configResource8[MasterTattooColorList.Count];
            
            morph_file.tattoos = new morph_configResource9[MasterTattooList.Count];

            morph_file.skins = new morph_configResource10[MasterSkinList.Count];

            return morph_file;
        }

        /// <summary>
        /// Copies each master list into final_morph_config_obj as a fresh array. It writes the
        /// field directly rather than through the ref parameter. The compile handler passes that
        /// same field, so both names refer to one object.
        /// </summary>
        private void WriteToMorphObject(ref morph_config morphfile)
        {
            UpdateStatusBar("Compiling morph_config object");

            switch (daMode)
            {
                // DAO mode fills heads and hairs for all six race and gender combinations, both
                // beard lists and every top-level category.
                case DA_Mode.DAO:
                {
                    // Heads
                    final_morph_config_obj.heads.human_male = MasterHeadList_HumanMale.ToArray();
                    final_morph_config_obj.heads.human_female = MasterHeadList_HumanFemale.ToArray();
                    final_morph_config_obj.heads.dwarf_male = MasterHeadList_DwarfMale.ToArray();
                    final_morph_config_obj.heads.dwarf_female = MasterHeadList_DwarfFemale.ToArray();
                    final_morph_config_obj.heads.elf_male = MasterHeadList_ElfMale.ToArray();
                    final_morph_config_obj.heads.elf_female = MasterHeadList_ElfFemale.ToArray();

                    // Hairs
                    final_morph_config_obj.hairs.human_male = MasterHairList_HumanMale.ToArray();
                    final_morph_config_obj.hairs.human_female = MasterHairList_HumanFemale.ToArray();
                    final_morph_config_obj.hairs.dwarf_male = MasterHairList_DwarfMale.ToArray();
                    final_morph_config_obj.hairs.dwarf_female = MasterHairList_DwarfFemale.ToArray();
                    final_morph_config_obj.hairs.elf_male = MasterHairList_ElfMale.ToArray();
                    final_morph_config_obj.hairs.elf_female = MasterHairList_ElfFemale.ToArray();

                    // Beards
                    final_morph_config_obj.beards.human_male = MasterBeardList_HumanMale.ToArray();
                    final_morph_config_obj.beards.dwarf_male = MasterBeardList_DwarfMale.ToArray();

                    final_morph_config_obj.hair_colors = MasterHairColorList.ToArray();

                    final_morph_config_obj.skin_colors = MasterSkinColorList.ToArray();

                    final_morph_config_obj.eyes_colors = MasterEyesColorList.ToArray();

                    final_morph_config_obj.eyes_makeup_colors = MasterEyes_MakeupColorList.ToArray();

                    final_morph_config_obj.blush_makeup_colors = MasterBlush_MakeupColorList.ToArray();

                    final_morph_config_obj.lip_makeup_colors = MasterLip_MakeupColorList.ToArray();

                    final_morph_config_obj.brow_stubble_colors = MasterBrow_StubbleColorList.ToArray();

                    final_morph_config_obj.crew_cut_colors = MasterCrew_CutColorList.ToArray();

                    final_morph_config_obj.tattoo_colors = MasterTattooColorList.ToArray();

                    final_morph_config_obj.tattoos = MasterTattooList.ToArray();

                    final_morph_config_obj.skins = MasterSkinList.ToArray();
                } //end DAO
                    break;
                // DA2 mode fills only the human head, hair and beard members. The dwarf and elf
                // members keep whatever morph_configHeads, morph_configHairs and
                // morph_configBeards set them to. Their master lists, though built by MakeList,
                // are not written.
                case DA_Mode.DA2:
                {
                    // Heads
                    final_morph_config_obj.heads.human_male = MasterHeadList_HumanMale.ToArray();
                    final_morph_config_obj.heads.human_female = MasterHeadList_HumanFemale.ToArray();

                    // Hairs
                    final_morph_config_obj.hairs.human_male = MasterHairList_HumanMale.ToArray();
                    final_morph_config_obj.hairs.human_female = MasterHairList_HumanFemale.ToArray();

                    // Beards
                    final_morph_config_obj.beards.human_male = MasterBeardList_HumanMale.ToArray();

                    final_morph_config_obj.hair_colors = MasterHairColorList.ToArray();

                    final_morph_config_obj.skin_colors = MasterSkinColorList.ToArray();

                    final_morph_config_obj.eyes_colors = MasterEyesColorList.ToArray();

                    final_morph_config_obj.eyes_makeup_colors = MasterEyes_MakeupColorList.ToArray();

                    final_morph_config_obj.blush_makeup_colors = MasterBlush_MakeupColorList.ToArray();

                    final_morph_config_obj.lip_makeup_colors = MasterLip_MakeupColorList.ToArray();

                    final_morph_config_obj.brow_stubble_colors = MasterBrow_StubbleColorList.ToArray();

                    final_morph_config_obj.crew_cut_colors = MasterCrew_CutColorList.ToArray();

                    final_morph_config_obj.tattoo_colors = MasterTattooColorList.ToArray();

                    final_morph_config_obj.tattoos = MasterTattooList.ToArray();

                    final_morph_config_obj.skins = MasterSkinList.ToArray();
                } //end DA2
                    break;
            }
        }

        /// <summary>
        ///     Deserializes chargenmorphcfg.xml file to morph_config obj
        /// </summary>
        /// <param name="ObjectToDeserialize">The full path to the chargenmorphcfg.xml file</param>
        /// <returns>A deserialized morph_config object.</returns>
        private morph_config DeserializeXml(String ObjectToDeserialize)
        {
            // The file is opened read-only with read sharing, so other programs can still read it
            // while it is parsed.
            using (var xs =
                new FileStream(ObjectToDeserialize,
                    FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (var textReader = new XmlTextReader(xs))
                {
                    // With no resolver, the reader does not fetch external DTDs or entities that
                    // the file refers to.
                    textReader.XmlResolver = null;
                    morph_config _morphCFG;
                    try
                    {
                        _morphCFG = (morph_config)xSerial.Deserialize(textReader);
                    }
                    catch (Exception e)
                    {
                        // The path is attached under the key FileDeserializeError so the compile
                        // handler can name the failing file in its error message.
                        e.Data.Add("FileDeserializeError", ObjectToDeserialize);
                        throw e;
                    }
                    textReader.Close();
                    xs.Close();
                    return _morphCFG;
                }
            }
        }

        /// <summary>
        /// Parses the embedded default from a resource stream. Unlike DeserializeXml, it attaches
        /// no file name to errors, and the caller closes the underlying reader.
        /// </summary>
        private morph_config DeserializeXmlFromStream(Stream stream)
        {
            using (var textReader = new XmlTextReader(stream))
            {
                return (morph_config)xSerial.Deserialize(textReader);
            }
        }

        /// <summary>
        ///     Serializes the compiled xml into a chargenmorphcfg.xml file
        /// </summary>
        /// <param name="outputfile">The destination for the compiled chargenmorphcfg file.</param>
        /// <param name="final_morph_config_obj">The morph_config object to serialize.</param>
        private void SerializeXml(String outputfile, morph_config final_morph_config_obj)
        {
            // Writes through a FileStream and then edits it in place. After serialization, bytes
            // 56 to 154 are cut out and the rest is moved down. In DA2 mode, four fixed head
            // entries are then inserted through XmlDocument. FileMode.Create replaces any existing
            // file at outputfile.
            UpdateStatusBar("Serialising chargenmorphcfg.xml");

            using (var xs = new FileStream(outputfile, FileMode.Create, FileAccess.ReadWrite, FileShare.Write))
            {
                // Set XML Writer Settings
                var ws = new XmlWriterSettings();
                ws.Reset();
                // The cut below works on fixed byte offsets, so any change to these settings, to
                // the encoding or to the root element changes which bytes it removes.
                ws.Encoding = Encoding.UTF8;
                ws.Indent = true;
                // The cut below counts on "\r\n" line ends, which Mono does not write by default.
                ws.NewLineChars = "\r\n";

                // The writer feeds the same FileStream that is edited below. The cut reads
                // xs.Length directly, so it sees only the bytes the writer has already passed to
                // the stream.
                var textWriter = XmlWriter.Create(xs, ws);
                // Serialize the xml file
                xSerial.Serialize(textWriter, final_morph_config_obj);

                // Messy code to remove 99 bytes and shift stream down 99 bytes
                //  That's all the crap that gets added by Xml Serializer
                UpdateStatusBar("Finalising chargenmorphcfg.xml");
                // Worked example: for a 1000-byte file, the 845 bytes from offset 155 to the end
                // are read and written back starting at offset 56, so they end at 901. SetLength
                // then trims the file to 901 bytes, which is 1000 minus 99. Bytes 56 to 154 are
                // gone.
                var l_size = xs.Length;
                var l_unneededFromEndSize = l_size - 155;
                var tailBytes = new Byte[l_unneededFromEndSize];
                xs.Position = 155;
                // A file shorter than 155 bytes would give a negative size, and the array
                // allocation above would throw.
                xs.Read(tailBytes, 0, (int)l_unneededFromEndSize);
                xs.Position = 56;
                xs.Write(tailBytes, 0, (int)l_unneededFromEndSize);
                xs.SetLength(l_size - 99);

                textWriter.Close();
                // The stream is closed here, inside the using block, because the DA2 step below
                // reopens the file by path, and this stream shares only write access.
                xs.Close();

                // DA2 mode reloads the written file and puts four fixed head names at the start of
                // the human male and human female head lists. Each PrependChild places its node
                // first, so the second name added in each pair ends up at the very top.
                if (daMode == DA_Mode.DA2)
                {
                    /* a) Open the chargenmorph file for editing
                     * b) Insert new element at the beginning of the element list
                     * c) Save file as file
                     */

                    var xmlDocument = new XmlDocument();
                    xmlDocument.Load(outputfile);

                    // SelectSingleNode returns null when the element is absent, and PrependChild
                    // would then throw into the compile handler's catch. WriteToMorphObject gives
                    // both human head arrays a value in DA2 mode.
                    var headsNode = xmlDocument.SelectSingleNode("/morph_config/heads/human_male");
                    var resourceNode = xmlDocument.CreateNode(XmlNodeType.Element, "resource", null);
                    var xmlAttribute = xmlDocument.CreateAttribute("name");
                    xmlAttribute.Value = "hm_iconicmale.mop";

                    resourceNode.Attributes.Append(xmlAttribute);
                    headsNode.PrependChild(resourceNode);

                    resourceNode = xmlDocument.CreateNode(XmlNodeType.Element, "resource", null);
                    xmlAttribute = xmlDocument.CreateAttribute("name");
                    xmlAttribute.Value = "hm_iconicmale_nomark.mop";

                    resourceNode.Attributes.Append(xmlAttribute);
                    // Resulting order under human_male: hm_iconicmale_nomark.mop, then
                    // hm_iconicmale.mop, then the merged entries.
                    headsNode.PrependChild(resourceNode);

                    headsNode = xmlDocument.SelectSingleNode("/morph_config/heads/human_female");
                    resourceNode = xmlDocument.CreateNode(XmlNodeType.Element, "resource", null);
                    xmlAttribute = xmlDocument.CreateAttribute("name");
                    xmlAttribute.Value = "hf_iconicfemale.mop";
                    resourceNode.Attributes.Append(xmlAttribute);
                    headsNode.PrependChild(resourceNode);

                    resourceNode = xmlDocument.CreateNode(XmlNodeType.Element, "resource", null);
                    xmlAttribute = xmlDocument.CreateAttribute("name");
                    xmlAttribute.Value = "hf_iconicfemale_normark.mop";
                    resourceNode.Attributes.Append(xmlAttribute);
                    // The female list likewise starts with hf_iconicfemale_normark.mop, then
                    // hf_iconicfemale.mop. Saving through XmlDocument rewrites the whole file with
                    // its own formatting.
                    headsNode.PrependChild(resourceNode);

                    // Finalise to chargenmorphcfg.xml
                    xmlDocument.Save(outputfile);
                    // End fix
                }

                UpdateStatusBar("Successfully compiled chargenmorphcfg.xml");
            }
        }

        /// <summary>
        ///     Lists the chargenmorphcfg.xml files found below the override path.
        /// </summary>
        /// <param name="WriteToList">
        ///     If In WriteMode, it will rebuild the lists of available xml files and link
        ///     them to .net xml objects.
        /// </param>
        private void GetFileListing(Boolean WriteToList, Boolean InitialStartup)
        {
            // If the path is blank or the directory does not exist, nothing else runs, and the
            // tree, the dictionary and the total label keep their previous contents.
            UpdateStatusBar("Searching " + OverridePath);
            // Ensure a valid path, especially on the first run.
            if (Directory.Exists(OverridePath) && !String.IsNullOrWhiteSpace(OverridePath))
            {
                // Get the candidate paths.
                var xmlFiles = Directory.GetFiles(OverridePath, "chargenmorphcfg.xml", SearchOption.AllDirectories);

                //  Stage 1: Populate TreeView
                treeView_DetectedXmls.Nodes["Files"].Nodes.Clear();

                // Write mode Stage 1: Create a list and the new morph_config dictionary
                if (WriteToList)
                {
                    // Write mode rebuilds l_MorphFiles from scratch. The embedded default is added
                    // first, both as a dictionary entry and as tree node 0, under the key
                    // Internal_CharGen. MakeList therefore takes its templates from it, and its
                    // entries win every name clash.
                    l_MorphFiles.Clear();
                    // add the default chargenmorphcfg first
                    switch (daMode)
                    {
                        case DA_Mode.DAO:
                        {
                            // Each mode has its own embedded default file, picked by manifest
                            // resource name.
                            _textStreamReader =
                                new StreamReader(_assembly.GetManifestResourceStream("DA_CharGenMorphCompiler.chargenmorphcfg.xml"));
                            break;
                        }
                        case DA_Mode.DA2:
                        {
                            _textStreamReader = new StreamReader(
                                _assembly.GetManifestResourceStream("DA_CharGenMorphCompiler.chargenmorphcfgDA2.xml"));
                            break;
                        }
                        default:
                            // Only logged. The lines below still read from _textStreamReader in
                            // this case.
                            global_sing.Log(@"Impossible mode detected in GetFileListing - not DAO or DA2");
                            break;
                    }
                    // Passing the base stream lets XmlTextReader detect the encoding itself rather
                    // than going through the StreamReader's decoding.
                    l_MorphFiles.Add("Internal_CharGen", DeserializeXmlFromStream(_textStreamReader.BaseStream));
                    // Image 3 is XML.bmp in imageList1. The node's key and text equal the
                    // dictionary key, so lookups by node text find the embedded entry.
                    treeView_DetectedXmls.Nodes["Files"].Nodes.Add("Internal_CharGen", "Internal_CharGen", 3, 3);
                    //image 3 is XML.bmp
                    _textStreamReader.Close();
                }

                // Files are processed in the order Directory.GetFiles returns them. The merge
                // keeps the first entry for each name, so this order decides which override file
                // wins when two of them define the same name.
                for (var i = 0; i < xmlFiles.Length; i++)
                {
                    if (WriteToList)
                    {
                        UpdateStatusBar("Deserialising " + xmlFiles[i]);
                    }
                    if (WriteToList)
                    {
                        // DeserializeXml throws on a malformed file, which stops the listing part
                        // way. The compile handler then reports the error with the file name.
                        // GetFiles lists each path once, so these keys do not collide.
                        l_MorphFiles.Add(xmlFiles[i], DeserializeXml(xmlFiles[i]));
                    }
                    // The node's key and text are both the full path. MakeList, DeleteOldFiles and
                    // the double-click handler read the path back from Text.
                    treeView_DetectedXmls.Nodes["Files"].Nodes.Add(xmlFiles[i], xmlFiles[i], 3, 3);
                }

                treeView_DetectedXmls.ExpandAll();

                // In write mode this count includes the Internal_CharGen entry, so it is one more
                // than the number of files on disk.
                label_TotalXmls.Text = "Total: " + treeView_DetectedXmls.Nodes["Files"].Nodes.Count + " xml files detected.";
            }
        }

        /// <summary>
        ///     List comparison, with added changes for templates
        /// </summary>
        private void MakeList()
        {
            // For each category there are two steps. The template step copies node 0's entries,
            // which come from the embedded default, into the master list and its name list. The
            // processing step then walks every file, node 0 included, and appends each entry whose
            // name is not yet listed. Example: default heads A and B, plus override heads B and C,
            // give A, B, C, with B taken from the default.
            UpdateStatusBar("Examining Heads ");
            // Node 0's heads, hairs and beards containers are read here without a null check,
            // unlike in the per-file loops below. The embedded default must therefore contain
            // those three elements.
            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].heads.human_male != null)
            {
                MasterHeadList_HumanMale =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].heads.human_male.ToList();
            }
            else
            {
                MasterHeadList_HumanMale = new List<morph_configHeadsResource>();
            }

            MasterHeadResourceNameList_HumanMale = new List<String>();
            // The name list is rebuilt from the template so that the duplicate check below already
            // sees every default name.
            foreach (var head in MasterHeadList_HumanMale)
            {
                MasterHeadResourceNameList_HumanMale.Add(head.name);
            }

            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].heads.human_female != null)
            {
                MasterHeadList_HumanFemale =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].heads.human_female.ToList();
            }
            else
            {
                MasterHeadList_HumanFemale = new List<morph_configHeadsResource1>();
            }

            MasterHeadResourceNameList_HumanFemale = new List<String>();
            foreach (var head in MasterHeadList_HumanFemale)
            {
                MasterHeadResourceNameList_HumanFemale.Add(head.name);
            }

            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].heads.dwarf_male != null)
            {
                MasterHeadList_DwarfMale =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].heads.dwarf_male.ToList();
            }
            else
            {
                MasterHeadList_DwarfMale = new List<morph_configHeadsResource2>();
            }

            MasterHeadResourceNameList_DwarfMale = new List<String>();
            foreach (var head in MasterHeadList_DwarfMale)
            {
                MasterHeadResourceNameList_DwarfMale.Add(head.name);
            }

            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].heads.dwarf_female != null)
            {
                MasterHeadList_DwarfFemale =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].heads.dwarf_female.ToList();
            }
            else
            {
                MasterHeadList_DwarfFemale = new List<morph_configHeadsResource3>();
            }

            MasterHeadResourceNameList_DwarfFemale = new List<String>();
            foreach (var head in MasterHeadList_DwarfFemale)
            {
                MasterHeadResourceNameList_DwarfFemale.Add(head.name);
            }

            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].heads.elf_male != null)
            {
                MasterHeadList_ElfMale = l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].heads.elf_male.ToList();
            }
            else
            {
                MasterHeadList_ElfMale = new List<morph_configHeadsResource4>();
            }

            MasterHeadResourceNameList_ElfMale = new List<String>();
            foreach (var head in MasterHeadList_ElfMale)
            {
                MasterHeadResourceNameList_ElfMale.Add(head.name);
            }

            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].heads.elf_female != null)
            {
                MasterHeadList_ElfFemale =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].heads.elf_female.ToList();
            }
            else
            {
                MasterHeadList_ElfFemale = new List<morph_configHeadsResource5>();
            }

            MasterHeadResourceNameList_ElfFemale = new List<String>();
            foreach (var head in MasterHeadList_ElfFemale)
            {
                MasterHeadResourceNameList_ElfFemale.Add(head.name);
            }

            // End templates
            UpdateStatusBar("Processing Heads ");
            // Reads tree nodes 0 to l_MorphFiles.Count - 1 and looks each node's text up in the
            // dictionary. The Files node must therefore hold exactly the entries of l_MorphFiles,
            // in the same order, or a lookup throws KeyNotFoundException.
            for (var i = 0; i < l_MorphFiles.Count; i++)
            {
                // Heads 
                var s_act_heads = treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text;
                if (l_MorphFiles[s_act_heads].heads != null &&
                    l_MorphFiles[s_act_heads].heads.human_male != null)
                {
                    // Process Heads
                    for (var k = 0; k < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].heads.human_male.Length;
                        k++)
                    {
                        var act_heads =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].heads.human_male[k];
                        // List.Contains on strings compares ordinally and is case-sensitive, so
                        // two names that differ only in letter case are both kept. Each check
                        // scans the whole name list.
                        if (!MasterHeadResourceNameList_HumanMale.Contains(act_heads.name))
                        {
                            MasterHeadList_HumanMale.Add(act_heads);
                            MasterHeadResourceNameList_HumanMale.Add(act_heads.name);
                        }
                    }
                } // End heads
            }

            // Each race and gender pair gets its own pass over all files. The passes differ only
            // in the array they read and the pair of master lists they fill.
            for (var i = 0; i < l_MorphFiles.Count; i++)
            {
                // Heads 
                var s_act_heads = treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text;
                if (l_MorphFiles[s_act_heads].heads != null &&
                    l_MorphFiles[s_act_heads].heads.human_female != null)
                {
                    // Process Heads
                    for (var k = 0;
                        k < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].heads.human_female.Length; k++)
                    {
                        var act_heads =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].heads.human_female[k];
                        if (!MasterHeadResourceNameList_HumanFemale.Contains(act_heads.name))
                        {
                            MasterHeadList_HumanFemale.Add(act_heads);
                            MasterHeadResourceNameList_HumanFemale.Add(act_heads.name);
                        }
                    }
                } // End heads
            }

            for (var i = 0; i < l_MorphFiles.Count; i++)
            {
                // Heads 
                var s_act_heads = treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text;
                if (l_MorphFiles[s_act_heads].heads != null &&
                    l_MorphFiles[s_act_heads].heads.dwarf_male != null)
                {
                    // Process Heads
                    for (var k = 0; k < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].heads.dwarf_male.Length;
                        k++)
                    {
                        var act_heads =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].heads.dwarf_male[k];
                        if (!MasterHeadResourceNameList_DwarfMale.Contains(act_heads.name))
                        {
                            MasterHeadList_DwarfMale.Add(act_heads);
                            MasterHeadResourceNameList_DwarfMale.Add(act_heads.name);
                        }
                    }
                } // End heads
            }

            for (var i = 0; i < l_MorphFiles.Count; i++)
            {
                // Heads 
                var s_act_heads = treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text;
                if (l_MorphFiles[s_act_heads].heads != null &&
                    l_MorphFiles[s_act_heads].heads.dwarf_female != null)
                {
                    // Process Heads
                    for (var k = 0;
                        k < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].heads.dwarf_female.Length;
                        k++)
                    {
                        var act_heads =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].heads.dwarf_female[k];
                        if (!MasterHeadResourceNameList_DwarfFemale.Contains(act_heads.name))
                        {
                            MasterHeadList_DwarfFemale.Add(act_heads);
                            MasterHeadResourceNameList_DwarfFemale.Add(act_heads.name);
                        }
                    }
                } // End heads
            }

            for (var i = 0; i < l_MorphFiles.Count; i++)
            {
                // Heads 
                var s_act_heads = treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text;
                if (l_MorphFiles[s_act_heads].heads != null &&
                    l_MorphFiles[s_act_heads].heads.elf_male != null)
                {
                    // Process Heads
                    for (var k = 0; k < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].heads.elf_male.Length;
                        k++)
                    {
                        var act_heads =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].heads.elf_male[k];
                        if (!MasterHeadResourceNameList_ElfMale.Contains(act_heads.name))
                        {
                            MasterHeadList_ElfMale.Add(act_heads);
                            MasterHeadResourceNameList_ElfMale.Add(act_heads.name);
                        }
                    }
                } // End heads
            }

            for (var i = 0; i < l_MorphFiles.Count; i++)
            {
                // Heads 
                var s_act_heads = treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text;
                if (l_MorphFiles[s_act_heads].heads != null &&
                    l_MorphFiles[s_act_heads].heads.elf_female != null)
                {
                    // Process Heads
                    for (var k = 0; k < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].heads.elf_female.Length;
                        k++)
                    {
                        var act_heads =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].heads.elf_female[k];
                        if (!MasterHeadResourceNameList_ElfFemale.Contains(act_heads.name))
                        {
                            MasterHeadList_ElfFemale.Add(act_heads);
                            MasterHeadResourceNameList_ElfFemale.Add(act_heads.name);
                        }
                    }
                } // End heads
            }

            // Hairs repeat the head logic, reading the hairs container of each file instead of
            // heads.
            UpdateStatusBar("Examining Hairs ");
            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].hairs.human_male != null)
            {
                MasterHairList_HumanMale =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].hairs.human_male.ToList();
            }
            else
            {
                MasterHairList_HumanMale = new List<morph_configHairsResource>();
            }

            MasterHairResourceNameList_HumanMale = new List<String>();
            foreach (var hair in MasterHairList_HumanMale)
            {
                MasterHairResourceNameList_HumanMale.Add(hair.name);
            }

            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].hairs.human_female != null)
            {
                MasterHairList_HumanFemale =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].hairs.human_female.ToList();
            }
            else
            {
                MasterHairList_HumanFemale = new List<morph_configHairsResource1>();
            }

            MasterHairResourceNameList_HumanFemale = new List<String>();
            foreach (var hair in MasterHairList_HumanFemale)
            {
                MasterHairResourceNameList_HumanFemale.Add(hair.name);
            }

            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].hairs.dwarf_male != null)
            {
                MasterHairList_DwarfMale =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].hairs.dwarf_male.ToList();
            }
            else
            {
                MasterHairList_DwarfMale = new List<morph_configHairsResource2>();
            }

            MasterHairResourceNameList_DwarfMale = new List<String>();
            foreach (var hair in MasterHairList_DwarfMale)
            {
                MasterHairResourceNameList_DwarfMale.Add(hair.name);
            }

            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].hairs.dwarf_female != null)
            {
                MasterHairList_DwarfFemale =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].hairs.dwarf_female.ToList();
            }
            else
            {
                MasterHairList_DwarfFemale = new List<morph_configHairsResource3>();
            }

            MasterHairResourceNameList_DwarfFemale = new List<String>();
            foreach (var hair in MasterHairList_DwarfFemale)
            {
                MasterHairResourceNameList_DwarfFemale.Add(hair.name);
            }

            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].hairs.elf_male != null)
            {
                MasterHairList_ElfMale =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].hairs.elf_male.ToList();
            }
            else
            {
                MasterHairList_ElfMale = new List<morph_configHairsResource4>();
            }

            MasterHairResourceNameList_ElfMale = new List<String>();
            foreach (var hair in MasterHairList_ElfMale)
            {
                MasterHairResourceNameList_ElfMale.Add(hair.name);
            }

            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].hairs.elf_female != null)
            {
                MasterHairList_ElfFemale =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].hairs.elf_female.ToList();
            }
            else
            {
                MasterHairList_ElfFemale = new List<morph_configHairsResource5>();
            }

            MasterHairResourceNameList_ElfFemale = new List<String>();
            foreach (var hair in MasterHairList_ElfFemale)
            {
                MasterHairResourceNameList_ElfFemale.Add(hair.name);
            }

            // End Templates

            UpdateStatusBar("Processing Hairs ");
            for (var i = 0; i < l_MorphFiles.Count; i++)
            {
                // Hairs 
                var s_act_hairs = treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text;
                if (l_MorphFiles[s_act_hairs].hairs != null && l_MorphFiles[s_act_hairs].hairs.human_male != null)
                {
                    // Process hairs
                    for (var k = 0; k < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].hairs.human_male.Length;
                        k++)
                    {
                        var act_hairs =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].hairs.human_male[k];
                        if (!MasterHairResourceNameList_HumanMale.Contains(act_hairs.name))
                        {
                            MasterHairList_HumanMale.Add(act_hairs);
                            MasterHairResourceNameList_HumanMale.Add(act_hairs.name);
                        }
                    }
                } // End hairs
            }

            for (var i = 0; i < l_MorphFiles.Count; i++)
            {
                // Hairs 
                var s_act_hairs = treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text;
                if (l_MorphFiles[s_act_hairs].hairs != null && l_MorphFiles[s_act_hairs].hairs.human_female != null)
                {
                    // Process hairs
                    for (var k = 0;
                        k < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].hairs.human_female.Length; k++)
                    {
                        var act_hairs =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].hairs.human_female[k];
                        if (!MasterHairResourceNameList_HumanFemale.Contains(act_hairs.name))
                        {
                            MasterHairList_HumanFemale.Add(act_hairs);
                            MasterHairResourceNameList_HumanFemale.Add(act_hairs.name);
                        }
                    }
                } // End hairs
            }

            for (var i = 0; i < l_MorphFiles.Count; i++)
            {
                // hairs 
                var s_act_hairs = treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text;
                if (l_MorphFiles[s_act_hairs].hairs != null && l_MorphFiles[s_act_hairs].hairs.dwarf_male != null)
                {
                    // Process hairs
                    for (var k = 0; k < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].hairs.dwarf_male.Length;
                        k++)
                    {
                        var act_hairs =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].hairs.dwarf_male[k];
                        if (!MasterHairResourceNameList_DwarfMale.Contains(act_hairs.name))
                        {
                            MasterHairList_DwarfMale.Add(act_hairs);
                            MasterHairResourceNameList_DwarfMale.Add(act_hairs.name);
                        }
                    }
                } // End hairs
            }

            for (var i = 0; i < l_MorphFiles.Count; i++)
            {
                // hairs
                var s_act_hairs = treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text;
                if (l_MorphFiles[s_act_hairs].hairs != null && l_MorphFiles[s_act_hairs].hairs.dwarf_female != null)
                {
                    // Process hairs
                    for (var k = 0;
                        k < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].hairs.dwarf_female.Length; k++)
                    {
                        var act_hairs =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].hairs.dwarf_female[k];
                        if (!MasterHairResourceNameList_DwarfFemale.Contains(act_hairs.name))
                        {
                            MasterHairList_DwarfFemale.Add(act_hairs);
                            MasterHairResourceNameList_DwarfFemale.Add(act_hairs.name);
                        }
                    }
                } // End  hairs
            }

            for (var i = 0; i < l_MorphFiles.Count; i++)
            {
                // hairs 
                var s_act_hairs = treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text;
                if (l_MorphFiles[s_act_hairs].hairs != null && l_MorphFiles[s_act_hairs].hairs.elf_male != null)
                {
                    // Process hairs
                    for (var k = 0;
                        k < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].hairs.elf_male.Length;
                        k++)
                    {
                        var act_hairs =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].hairs.elf_male[k];
                        if (!MasterHairResourceNameList_ElfMale.Contains(act_hairs.name))
                        {
                            MasterHairList_ElfMale.Add(act_hairs);
                            MasterHairResourceNameList_ElfMale.Add(act_hairs.name);
                        }
                    }
                } // End hairs
            }

            for (var i = 0; i < l_MorphFiles.Count; i++)
            {
                // hairs 
                var s_act_hairs = treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text;
                if (l_MorphFiles[s_act_hairs].hairs != null && l_MorphFiles[s_act_hairs].hairs.elf_female != null)
                {
                    // Process hairs
                    for (var k = 0;
                        k < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].hairs.elf_female.Length;
                        k++)
                    {
                        var act_hairs =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].hairs.elf_female[k];
                        if (!MasterHairResourceNameList_ElfFemale.Contains(act_hairs.name))
                        {
                            MasterHairList_ElfFemale.Add(act_hairs);
                            MasterHairResourceNameList_ElfFemale.Add(act_hairs.name);
                        }
                    }
                } // End hairs
            }

            // Beards cover only human and dwarf males, with the same template-then-merge pattern.
            UpdateStatusBar("Examining Beards ");
            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].beards.human_male != null)
            {
                MasterBeardList_HumanMale =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].beards.human_male.ToList();
            }
            else
            {
                MasterBeardList_HumanMale = new List<morph_configBeardsResource>();
            }

            MasterBeardResourceNameList_HumanMale = new List<String>();
            foreach (var beard in MasterBeardList_HumanMale)
            {
                MasterBeardResourceNameList_HumanMale.Add(beard.name);
            }

            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].beards.dwarf_male != null)
            {
                MasterBeardList_DwarfMale =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].beards.dwarf_male.ToList();
            }
            else
            {
                MasterBeardList_DwarfMale = new List<morph_configBeardsResource1>();
            }
            MasterBeardResourceNameList_DwarfMale = new List<String>();
            foreach (var beard in MasterBeardList_DwarfMale)
            {
                MasterBeardResourceNameList_DwarfMale.Add(beard.name);
            }
            // End templates
            // Process Beards
            UpdateStatusBar("Processing Beards ");
            for (var i = 0; i < l_MorphFiles.Count; i++)
            {
                // beards 
                var s_act_beards = treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text;
                if (l_MorphFiles[s_act_beards].beards != null && l_MorphFiles[s_act_beards].beards.human_male != null)
                {
                    // Process beards
                    for (var k = 0;
                        k < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].beards.human_male.Length; k++)
                    {
                        var act_beards =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].beards.human_male[k];
                        if (!MasterBeardResourceNameList_HumanMale.Contains(act_beards.name))
                        {
                            MasterBeardList_HumanMale.Add(act_beards);
                            MasterBeardResourceNameList_HumanMale.Add(act_beards.name);
                        }
                    }
                } // End beards
            }

            for (var i = 0; i < l_MorphFiles.Count; i++)
            {
                // beards
                var s_act_beards = treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text;
                if (l_MorphFiles[s_act_beards].beards != null && l_MorphFiles[s_act_beards].beards.dwarf_male != null)
                {
                    // Process beards
                    for (var k = 0; k < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].beards.dwarf_male.Length;
                        k++)
                    {
                        var act_beards =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[i].Text].beards.dwarf_male[k];
                        if (!MasterBeardResourceNameList_DwarfMale.Contains(act_beards.name))
                        {
                            MasterBeardList_DwarfMale.Add(act_beards);
                            MasterBeardResourceNameList_DwarfMale.Add(act_beards.name);
                        }
                    }
                } // End beards
            }

            // Top-level categories need no container check. Only the array on each file is tested
            // for null, and a null array in node 0 starts an empty master list.
            UpdateStatusBar("Examining Hair Colours");
            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].hair_colors != null)
            {
                MasterHairColorList =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].hair_colors.ToList();
            }
            else
            {
                MasterHairColorList = new List<morph_configResource>();
            }
            MasterHairColorResourceNameList = new List<String>();
            foreach (var morph in MasterHairColorList)
            {
                MasterHairColorResourceNameList.Add(morph.name);
            }
            // End templates
            UpdateStatusBar("Processing Hair Colours");
            for (var j = 0; j < l_MorphFiles.Count; j++)
            {
                // Process Hair colours
                if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].hair_colors != null)
                {
                    for (var i = 0; i < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].hair_colors.Length; i++)
                    {
                        var act_morph = l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].hair_colors[i];
                        if (!MasterHairColorResourceNameList.Contains(act_morph.name))
                        {
                            MasterHairColorList.Add(act_morph);
                            MasterHairColorResourceNameList.Add(act_morph.name);
                        }
                    }
                }
            } // End Hair Colors

            UpdateStatusBar("Examining Skin Colors");
            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].skin_colors != null)
            {
                MasterSkinColorList =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].skin_colors.ToList();
            }
            else
            {
                MasterSkinColorList = new List<morph_configResource1>();
            }
            MasterSkinColorResourceNameList = new List<String>();
            foreach (var morph in MasterSkinColorList)
            {
                MasterSkinColorResourceNameList.Add(morph.name);
            }
            // End templates
            UpdateStatusBar("Processing Skin Colors");
            for (var j = 0; j < l_MorphFiles.Count; j++)
            {
                // Process Skin colours
                if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].skin_colors != null)
                {
                    for (var i = 0; i < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].skin_colors.Length; i++)
                    {
                        var act_morph = l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].skin_colors[i];
                        if (!MasterSkinColorResourceNameList.Contains(act_morph.name))
                        {
                            MasterSkinColorList.Add(act_morph);
                            MasterSkinColorResourceNameList.Add(act_morph.name);
                        }
                    }
                }
            } // End Skin colors

            UpdateStatusBar("Examining Eyes Colors");
            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].eyes_colors != null)
            {
                MasterEyesColorList =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].eyes_colors.ToList();
            }
            else
            {
                MasterEyesColorList = new List<morph_configResource2>();
            }

            MasterEyesColorResourceNameList = new List<String>();
            foreach (var morph in MasterEyesColorList)
            {
                MasterEyesColorResourceNameList.Add(morph.name);
            }
            // End templates
            UpdateStatusBar("Processing Eyes Colors");
            for (var j = 0; j < l_MorphFiles.Count; j++)
            {
                // Process Eyes colours
                if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].eyes_colors != null)
                {
                    for (var i = 0;
                        i < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].eyes_colors.Length; i++)
                    {
                        var act_morph = l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].eyes_colors[i];
                        if (!MasterEyesColorResourceNameList.Contains(act_morph.name))
                        {
                            MasterEyesColorList.Add(act_morph);
                            MasterEyesColorResourceNameList.Add(act_morph.name);
                        }
                    }
                }
            } // End Eye colors

            UpdateStatusBar("Examining Eyes Makeup Colors");
            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].eyes_makeup_colors != null)
            {
                MasterEyes_MakeupColorList =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].eyes_makeup_colors.ToList();
            }
            else
            {
                MasterEyes_MakeupColorList = new List<morph_configResource3>();
            }
            MasterEyes_MakeupColorsResourceNameList = new List<String>();
            foreach (var morph in MasterEyes_MakeupColorList)
            {
                MasterEyes_MakeupColorsResourceNameList.Add(morph.name);
            }
            // End templates
            UpdateStatusBar("Processing Eyes Makeup Colors");
            for (var j = 0; j < l_MorphFiles.Count; j++)
            {
                // Process Eyes makeup colours
                if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].eyes_makeup_colors != null)
                {
                    for (var i = 0;
                        i < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].eyes_makeup_colors.Length;
                        i++)
                    {
                        var act_morph =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].eyes_makeup_colors[i];
                        if (!MasterEyes_MakeupColorsResourceNameList.Contains(act_morph.name))
                        {
                            MasterEyes_MakeupColorList.Add(act_morph);
                            MasterEyes_MakeupColorsResourceNameList.Add(act_morph.name);
                        }
                    }
                }
            } // End Eyes makeup colors

            UpdateStatusBar("Examining Blush Makeup Colors");
            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].blush_makeup_colors != null)
            {
                MasterBlush_MakeupColorList =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].blush_makeup_colors.ToList();
            }
            else
            {
                MasterBlush_MakeupColorList = new List<morph_configResource4>();
            }

            MasterBlush_MakeupColorsResourceNameList = new List<String>();
            foreach (var morph in MasterBlush_MakeupColorList)
            {
                MasterBlush_MakeupColorsResourceNameList.Add(morph.name);
            }
            // End templates
            UpdateStatusBar("Processing Blush Makeup Colors");
            for (var j = 0; j < l_MorphFiles.Count; j++)
            {
                // Process blush colours
                if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].blush_makeup_colors != null)
                {
                    for (var i = 0;
                        i < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].blush_makeup_colors.Length;
                        i++)
                    {
                        var act_morph =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].blush_makeup_colors[i];
                        if (!MasterBlush_MakeupColorsResourceNameList.Contains(act_morph.name))
                        {
                            MasterBlush_MakeupColorList.Add(act_morph);
                            MasterBlush_MakeupColorsResourceNameList.Add(act_morph.name);
                        }
                    }
                }
            } // End Blush makeup colors

            UpdateStatusBar("Examining Lip Makeup Colors");
            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].lip_makeup_colors != null)
            {
                MasterLip_MakeupColorList =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].lip_makeup_colors.ToList();
            }
            else
            {
                MasterLip_MakeupColorList = new List<morph_configResource5>();
            }

            MasterLip_MakeupColorsResourceNameList = new List<String>();
            foreach (var morph in MasterLip_MakeupColorList)
            {
                MasterLip_MakeupColorsResourceNameList.Add(morph.name);
            }
            // End templates
            UpdateStatusBar("Processing Lip Makeup Colors");
            for (var j = 0; j < l_MorphFiles.Count; j++)
            {
                // Process Lip colours
                if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].lip_makeup_colors != null)
                {
                    for (var i = 0;
                        i < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].lip_makeup_colors.Length; i++)
                    {
                        var act_morph =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].lip_makeup_colors[i];
                        if (!MasterLip_MakeupColorsResourceNameList.Contains(act_morph.name))
                        {
                            MasterLip_MakeupColorList.Add(act_morph);
                            MasterLip_MakeupColorsResourceNameList.Add(act_morph.name);
                        }
                    }
                }
            } // End Lip makeup colors

            UpdateStatusBar("Examining Brow Stubble Colors");
            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].brow_stubble_colors != null)
            {
                MasterBrow_StubbleColorList =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].brow_stubble_colors.ToList();
            }
            else
            {
                MasterBrow_StubbleColorList = new List<morph_configResource6>();
            }

            MasterBrow_StubbleColorsResourceNameList = new List<String>();
            foreach (var morph in MasterBrow_StubbleColorList)
            {
                MasterBrow_StubbleColorsResourceNameList.Add(morph.name);
            }
            // End templates
            UpdateStatusBar("Processing Brow Stubble Colors");
            for (var j = 0; j < l_MorphFiles.Count; j++)
            {
                // Process brow colours
                if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].brow_stubble_colors != null)
                {
                    for (var i = 0;
                        i < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].brow_stubble_colors.Length;
                        i++)
                    {
                        var act_morph =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].brow_stubble_colors[i];
                        if (!MasterBrow_StubbleColorsResourceNameList.Contains(act_morph.name))
                        {
                            MasterBrow_StubbleColorList.Add(act_morph);
                            MasterBrow_StubbleColorsResourceNameList.Add(act_morph.name);
                        }
                    }
                }
            } // End Brow Stubble Colors

            UpdateStatusBar("Examining Crew Cut Colors");
            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].crew_cut_colors != null)
            {
                MasterCrew_CutColorList =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].crew_cut_colors.ToList();
            }
            else
            {
                MasterCrew_CutColorList = new List<morph_configResource7>();
            }

            MasterCrew_CutColorsResourceNameList = new List<String>();
            foreach (var morph in MasterCrew_CutColorList)
            {
                MasterCrew_CutColorsResourceNameList.Add(morph.name);
            }
            // End templates
            UpdateStatusBar("Processing Crew Cut Colors");
            for (var j = 0; j < l_MorphFiles.Count; j++)
            {
                // Process crew cut colours
                if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].crew_cut_colors != null)
                {
                    for (var i = 0;
                        i < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].crew_cut_colors.Length;
                        i++)
                    {
                        var act_morph =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].crew_cut_colors[i];
                        if (!MasterCrew_CutColorsResourceNameList.Contains(act_morph.name))
                        {
                            MasterCrew_CutColorList.Add(act_morph);
                            MasterCrew_CutColorsResourceNameList.Add(act_morph.name);
                        }
                    }
                }
            } // End Crew Cut Colors

            UpdateStatusBar("Examining Tattoo Colors");
            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].tattoo_colors != null)
            {
                MasterTattooColorList =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].tattoo_colors.ToList();
            }
            else
            {
                MasterTattooColorList = new List<morph_configResource8>();
            }

            MasterTattooColorsResourceNameList = new List<String>();
            foreach (var morph in MasterTattooColorList)
            {
                MasterTattooColorsResourceNameList.Add(morph.name);
            }
            // End templates
            UpdateStatusBar("Processing Tattoo Colors");
            for (var j = 0; j < l_MorphFiles.Count; j++)
            {
                // Process tattoo colours
                if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].tattoo_colors != null)
                {
                    for (var i = 0;
                        i <
                        l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text]
                            .tattoo_colors.Length; i++)
                    {
                        var act_morph =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].tattoo_colors[i
                            ];
                        if (!MasterTattooColorsResourceNameList.Contains(act_morph.name))
                        {
                            MasterTattooColorList.Add(act_morph);
                            MasterTattooColorsResourceNameList.Add(act_morph.name);
                        }
                    }
                }
            } // End Tattoo Colors

            UpdateStatusBar("Examining Tattoos");
            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].tattoos != null)
            {
                MasterTattooList =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].tattoos.ToList();
            }
            else
            {
                MasterTattooList = new List<morph_configResource9>();
            }
            MasterTattooResourceNameList = new List<String>();
            foreach (var morph in MasterTattooList)
            {
                MasterTattooResourceNameList.Add(morph.name);
            }
            // End templates
            UpdateStatusBar("Processing Tattoos");
            for (var j = 0; j < l_MorphFiles.Count; j++)
            {
                // Process tattoos
                if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].tattoos != null)
                {
                    for (var i = 0;
                        i < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].tattoos.Length;
                        i++)
                    {
                        var act_morph =
                            l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].tattoos[i];
                        if (!MasterTattooResourceNameList.Contains(act_morph.name))
                        {
                            MasterTattooList.Add(act_morph);
                            MasterTattooResourceNameList.Add(act_morph.name);
                        }
                    }
                }
            } // End tattoos

            UpdateStatusBar("Examining Skins");
            if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].skins != null)
            {
                MasterSkinList =
                    l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[0].Text].skins.ToList();
            }
            else
            {
                MasterSkinList = new List<morph_configResource10>();
            }
            MasterSkinResourceNameList = new List<String>();
            foreach (var morph in MasterSkinList)
            {
                MasterSkinResourceNameList.Add(morph.name);
            }
            // End templates
            UpdateStatusBar("Processing Skins");
            for (var j = 0; j < l_MorphFiles.Count; j++)
            {
                // Process Skin
                if (l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].skins != null)
                {
                    for (var i = 0; i < l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].skins.Length; i++)
                    {
                        var act_morph = l_MorphFiles[treeView_DetectedXmls.Nodes["Files"].Nodes[j].Text].skins[i];
                        if (!MasterSkinResourceNameList.Contains(act_morph.name))
                        {
                            MasterSkinList.Add(act_morph);
                            MasterSkinResourceNameList.Add(act_morph.name);
                        }
                    }
                }
            } // End Skins
            
            // The Final XML Structure tree is filled only when its option is off. Image 4 is
            // Object_Field.bmp in imageList1.
            if (!check_PreviewXMLStruct.Checked)
            {
                PopulateTree(treeView_FinalStruct, 4);
            }

        }

        /// <summary>
        /// Runs after any grid edit. OverridePath takes the row for the active mode, and both rows
        /// are written to the ini and saved at once, so the path is on disk without waiting for
        /// Form1_FormClosing.
        /// </summary>
        private void propertyGridEx1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            switch (daMode)
            {
                case DA_Mode.DAO:
                {
                    OverridePath = (string) propertyGridEx1.Item[0].Value;
                    break;
                }
                case DA_Mode.DA2:
                {
                    OverridePath = (string) propertyGridEx1.Item[1].Value;
                    break;
                }
            }

            // Set config values
            ini_file["Paths"]["OverrideDir"] = propertyGridEx1.Item[0].Value.ToString();
            ini_file["Paths"]["DA2OverrideDir"] = propertyGridEx1.Item[1].Value.ToString();
            ini_file.Save();

        }

        #region "Helper Methods"

        /// <summary>
        /// Shows the message, logs it through the singleton and pumps pending window messages with
        /// DoEvents, so the label repaints during long synchronous work. This also lets clicks
        /// through, which is why the compile button is disabled while a compile runs.
        /// </summary>
        private void UpdateStatusBar(String s_status)
        {
            toolStripStatusLabel1.Text = @"Status: " + s_status;
            global_sing.Log(s_status);
            Application.DoEvents();
        }

        /// <summary>
        /// Read-mode rescan used by the Scan button and at the start of a compile. The Files node
        /// is cleared and refilled without parsing, and any exception is logged and shown rather
        /// than passed to the caller.
        /// </summary>
        private void ScanForXMLFiles()
        {
            WipeControls();

            try
            {
                GetFileListing(false, false);
            }
            catch (Exception ex)
            {
                global_sing.Log(ex.Message + "\n" +
                                ex.Data + "\n" +
                                ex.InnerException + "\n" +
                                ex.Source + "\n" +
                                ex.StackTrace + "\n" +
                                ex.TargetSite);
                MessageBox.Show(ex.Message + "\n" +
                                ex.InnerException + "\n" +
                                ex.TargetSite + "\n" +
                                ex.Source + "\n" +
                                ex.GetBaseException(),
                    "Error encountered",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            UpdateStatusBar("Ready");
        }

        #endregion

        private void button3_Click(object sender, EventArgs e)
        {
            ScanForXMLFiles();
        }

        /// <summary>
        /// Saves both paths and the three option flags to config.ini. It is skipped when the
        /// override guard closed the form, because the grid rows it reads were never added.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!b_Close)
            {
                // Saving Configuration
                OverridePath = propertyGridEx1.Item[0].Value.ToString();
                ini_file["Paths"]["OverrideDir"] = propertyGridEx1.Item[0].Value.ToString();
                ini_file["Paths"]["DA2OverrideDir"] = propertyGridEx1.Item[1].Value.ToString();

                // Each checkbox is stored as "1" or "0", the same form the constructor reads back.
                if (checkBox_BackupXmls.Checked)
                {
                    ini_file["Config"]["BackupXML"] = "1";
                }
                else
                {
                    ini_file["Config"]["BackupXML"] = "0";
                }
                if (check_PreviewXMLStruct.Checked)
                {
                    ini_file["Config"]["DoNotPopulatePreview"] = "1";
                }
                else
                {
                    ini_file["Config"]["DoNotPopulatePreview"] = "0";
                }
                if (checkBox_Log.Checked)
                {
                    ini_file["Config"]["WriteToLog"] = "1";
                }
                else
                {
                    ini_file["Config"]["WriteToLog"] = "0";
                }
                ini_file.Save();
            }
        }

        /// <summary>
        /// Hands a fixed target string to the shell, which opens it with whatever program handles
        /// it. Unlike linkLabel3, this handler has no try block.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            String target = "www.downloads.example/file.php?id=1";

            if (target != null && target.StartsWith("www")) // If a valid target is found naivgate to it.
            {
                System.Diagnostics.Process.Start(target);
            }
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            String target = "http://project.example/project/1/";

            if (target != null && target.StartsWith("http")) // If a valid target is found naivgate to it.
            {
                System.Diagnostics.Process.Start(target);
            }
        }

        /// <summary>
        /// Opens the double-clicked file with the program registered for its type. The Files root
        /// and the Internal_CharGen entry have no matching file, so File.Exists filters them out.
        /// With no selected node, the exception is thrown inside the try and is only logged.
        /// </summary>
        private void treeView_DetectedXmls_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                String target = treeView_DetectedXmls.SelectedNode.Text;

                if (target != null && File.Exists(target)) // If a valid target is found naivgate to it.
                {
                    Process.Start(target);
                }
            }
            catch (Exception ex)
            {
                global_sing.Log(ex.Message + "\n" +
                                ex.Data + "\n" +
                                ex.InnerException + "\n" +
                                ex.Source + "\n" +
                                ex.StackTrace + "\n" +
                                ex.TargetSite);
            }
        }

        /// <summary>
        /// The constructor only sets b_Close; the close is requested here, once the form loads. In
        /// DA2 mode, the dwarf and elf category nodes are then removed from both result trees.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            if (b_Close)
            {
                Close();
            }

            if (daMode == DA_Mode.DA2)
            {
                RemoveNodes();
            }
        }

        private void RemoveNodes()
        {
            RemoveFromTree(treeView_FinalStruct);
            RemoveFromTree(treeView_References);
        }

        /// <summary>
        /// RemoveByKey matches the node Name set in the designer, which equals the category label.
        /// A key that is not present is ignored, so repeating the call changes nothing.
        /// </summary>
        private void RemoveFromTree(TreeView tv_Tree)
        {
            tv_Tree.Nodes.RemoveByKey("Heads - Dwarf Male Head");
            tv_Tree.Nodes.RemoveByKey("Heads - Dwarf Female Head");
            tv_Tree.Nodes.RemoveByKey("Heads - Elf Male Head");
            tv_Tree.Nodes.RemoveByKey("Heads - Elf Female Head");
            tv_Tree.Nodes.RemoveByKey("Hairs - Dwarf Male Hair");
            tv_Tree.Nodes.RemoveByKey("Hairs - Dwarf Female Hair");
            tv_Tree.Nodes.RemoveByKey("Hairs - Elf Male Hair");
            tv_Tree.Nodes.RemoveByKey("Hairs - Elf Female Hair");
            tv_Tree.Nodes.RemoveByKey("Beards - Dwarf Male Beard");
        }

        /// <summary>
        /// Writes the embedded default for the current mode to a file the user chooses. The text is
        /// copied unchanged through a StreamReader and a StreamWriter, and the program itself does
        /// not read the file back.
        /// </summary>
        private void button_GenerateDefaultXML_Click(object sender, EventArgs e)
        {
            // Create the default chargenmorphcfg.xml
            // This is not used by the program but just in case someone needs
            // a pure chargenmorphcfg.xml to work with
            var resource_name = @"DA_CharGenMorphCompiler.chargenmorphcfg.xml";
            if (daMode == DA_Mode.DA2)
            {
                // Switch to DA2 resource
                resource_name = "DA_CharGenMorphCompiler.chargenmorphcfgDA2.xml";
            }
            MessageBox.Show(@"This will generate the default chargenmorphcfg.xml file that ships with the game - " +
                            @"ie: no extra cosmetics." + "\n" +
                            @"Only use this if you have a specific need for this file.",
                @"Generate default chargenmorphcfg file",
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
            try
            {
                saveFileDialog1.FileName = "chargenmorphcfg.xml";
                saveFileDialog1.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                saveFileDialog1.Title = "Choose where to save the default chargenmorphcfg.xml file";

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    _textStreamReader = new StreamReader(_assembly.GetManifestResourceStream(resource_name));

                    // Write to disk
                    if (File.Exists(saveFileDialog1.FileName))
                    {
                        // The existing file is deleted because FileMode.OpenOrCreate does not
                        // truncate. Writing shorter text over a longer file would otherwise leave
                        // old bytes at its end.
                        File.Delete(saveFileDialog1.FileName);
                    }
                    var fs = new FileStream(saveFileDialog1.FileName, FileMode.OpenOrCreate);
                    var sw = new StreamWriter(fs);
                    var s_writetodisk = _textStreamReader.ReadToEnd();
                    sw.Write(s_writetodisk);

                    sw.Flush();
                    sw.Close();
                    fs.Close();
                    _textStreamReader.Close();
                }
            }
            catch
            {
                // Every failure in the try block, including a destination the user cannot write
                // to, is reported with this same resource message.
                MessageBox.Show(@"Error accessing internal XML resources!");
            }
        }

        /// <summary>
        /// Fills one of the two result trees with the merged names. Every top node's children are
        /// cleared, then each master list entry becomes a child whose key and text are the resource
        /// name and whose icon is iImageKey: 4 for the structure view, 1 for the references view.
        /// Dwarf and elf categories are touched only in DAO mode, because Form1_Load removed those
        /// top nodes in DA2 mode and indexing by a missing key returns null.
        /// </summary>
        private void PopulateTree(TreeView theTree, Int32 iImageKey)
        {
            // Remove pre-existing nodes.
            for (var i = 0; i < theTree.Nodes.Count; i++)
            {
                // Only children are removed. The fixed category nodes from the designer stay in
                // place.
                theTree.Nodes[i].Nodes.Clear();
            }
            // Heads Branch
            for (var i = 0; i < MasterHeadList_HumanMale.Count; i++)
            {
                theTree.Nodes["Heads - Human Male Head"].Nodes.Add(MasterHeadList_HumanMale[i].name,
                    MasterHeadList_HumanMale[i].name,
                    iImageKey, // Key not used in this case;
                    iImageKey);
            }

            for (var i = 0; i < MasterHeadList_HumanFemale.Count; i++)
            {
                theTree.Nodes["Heads - Human Female Head"].Nodes.Add(MasterHeadList_HumanFemale[i].name,
                    MasterHeadList_HumanFemale[i].name,
                    iImageKey, // Key not used in this case;
                    iImageKey);
            }

            // Make all mod based heads only in DAO version.
            if (daMode == DA_Mode.DAO)
            {
                // Each of these DAO-only blocks matches one of the top nodes that RemoveFromTree
                // deletes in DA2 mode.
                for (var i = 0; i < MasterHeadList_DwarfMale.Count; i++)
                {
                    theTree.Nodes["Heads - Dwarf Male Head"].Nodes.Add(MasterHeadList_DwarfMale[i].name,
                        MasterHeadList_DwarfMale[i].name,
                        iImageKey, // Key not used in this case;
                        iImageKey);
                }
            }

            if (daMode == DA_Mode.DAO)
            {
                for (var i = 0; i < MasterHeadList_DwarfFemale.Count; i++)
                {
                    theTree.Nodes["Heads - Dwarf Female Head"].Nodes.Add(MasterHeadList_DwarfFemale[i].name,
                        MasterHeadList_DwarfFemale[i].name,
                        iImageKey, // Key not used in this case;
                        iImageKey);
                }
            }

            if (daMode == DA_Mode.DAO)
            {
                for (var i = 0; i < MasterHeadList_ElfMale.Count; i++)
                {
                    theTree.Nodes["Heads - Elf Male Head"].Nodes.Add(MasterHeadList_ElfMale[i].name,
                        MasterHeadList_ElfMale[i].name,
                        iImageKey, // Key not used in this case;
                        iImageKey);
                }
            }

            if (daMode == DA_Mode.DAO)
            {
                for (var i = 0; i < MasterHeadList_ElfFemale.Count; i++)
                {
                    theTree.Nodes["Heads - Elf Female Head"].Nodes.Add(MasterHeadList_ElfFemale[i].name,
                        MasterHeadList_ElfFemale[i].name,
                        iImageKey, // Key not used in this case;
                        iImageKey);
                }
            }

            // Hairs branch
            for (var i = 0; i < MasterHairList_HumanMale.Count; i++)
            {
                theTree.Nodes["Hairs - Human Male Hair"].Nodes.Add(MasterHairList_HumanMale[i].name,
                    MasterHairList_HumanMale[i].name,
                    iImageKey, // Key not used in this case;
                    iImageKey);
            }

            for (var i = 0; i < MasterHairList_HumanFemale.Count; i++)
            {
                theTree.Nodes["Hairs - Human Female Hair"].Nodes.Add(MasterHairList_HumanFemale[i].name,
                    MasterHairList_HumanFemale[i].name,
                    iImageKey, // Key not used in this case;
                    iImageKey);
            }

            // Make all mod based hairs only in DAO version.
            if (daMode == DA_Mode.DAO)
            {
                for (var i = 0; i < MasterHairList_DwarfMale.Count; i++)
                {
                    theTree.Nodes["Hairs - Dwarf Male Hair"].Nodes.Add(MasterHairList_DwarfMale[i].name,
                        MasterHairList_DwarfMale[i].name,
                        iImageKey, // Key not used in this case;
                        iImageKey);
                }
            }

            if (daMode == DA_Mode.DAO)
            {
                for (var i = 0; i < MasterHairList_DwarfFemale.Count; i++)
                {
                    theTree.Nodes["Hairs - Dwarf Female Hair"].Nodes.Add(MasterHairList_DwarfFemale[i].name,
                        MasterHairList_DwarfFemale[i].name,
                        iImageKey, // Key not used in this case;
                        iImageKey);
                }
            }

            if (daMode == DA_Mode.DAO)
            {
                for (var i = 0; i < MasterHairList_ElfMale.Count; i++)
                {
                    theTree.Nodes["Hairs - Elf Male Hair"].Nodes.Add(MasterHairList_ElfMale[i].name,
                        MasterHairList_ElfMale[i].name,
                        iImageKey, // Key not used in this case;
                        iImageKey);
                }
            }

            if (daMode == DA_Mode.DAO)
            {
                for (var i = 0; i < MasterHairList_ElfFemale.Count; i++)
                {
                    theTree.Nodes["Hairs - Elf Female Hair"].Nodes.Add(MasterHairList_ElfFemale[i].name,
                        MasterHairList_ElfFemale[i].name,
                        iImageKey, // Key not used in this case;
                        iImageKey);
                }
            }

            // Beards branch
            for (var i = 0; i < MasterBeardList_HumanMale.Count; i++)
            {
                theTree.Nodes["Beards - Human Male Beard"].Nodes.Add(MasterBeardList_HumanMale[i].name,
                    MasterBeardList_HumanMale[i].name,
                    iImageKey, // Key not used in this case;
                    iImageKey);
            }

            // Make all mod based beards only in DAO version.
            if (daMode == DA_Mode.DAO)
            {
                for (var i = 0; i < MasterBeardList_DwarfMale.Count; i++)
                {
                    theTree.Nodes["Beards - Dwarf Male Beard"].Nodes.Add(MasterBeardList_DwarfMale[i].name,
                        MasterBeardList_DwarfMale[i].name,
                        iImageKey, // Key not used in this case;
                        iImageKey);
                }
            }
            // Hair Colors Branch

            for (var i = 0; i < MasterHairColorList.Count; i++)
            {
                theTree.Nodes["Hair Colors"].Nodes.Add(MasterHairColorList[i].name,
                    MasterHairColorList[i].name,
                    iImageKey,
                    // Key not used in this case;
                    iImageKey);
            }

            // Skin Colors Branch
            for (var i = 0; i < MasterSkinColorList.Count; i++)
            {
                theTree.Nodes["Skin Colors"].Nodes.Add(MasterSkinColorList[i].name,
                    MasterSkinColorList[i].name,
                    iImageKey,
                    // Key not used in this case;
                    iImageKey);
            }

            // Eyes Colors Branch
            for (var i = 0; i < MasterEyesColorList.Count; i++)
            {
                theTree.Nodes["Eye Colors"].Nodes.Add(MasterEyesColorList[i].name,
                    MasterEyesColorList[i].name,
                    iImageKey,
                    // Key not used in this case;
                    iImageKey);
            }

            // Eyes Makeup Colors Branch
            for (var i = 0; i < MasterEyes_MakeupColorList.Count; i++)
            {
                theTree.Nodes["Eye Makeup Colors"].Nodes.Add(MasterEyes_MakeupColorList[i].name,
                    MasterEyes_MakeupColorList[i].name,
                    iImageKey,
                    // Key not used in this case;
                    iImageKey);
            }

            // Blush Makeup Colors Branch
            for (var i = 0; i < MasterBlush_MakeupColorList.Count; i++)
            {
                theTree.Nodes["Blush Makeup Colors"].Nodes.Add(MasterBlush_MakeupColorList[i].name,
                    MasterBlush_MakeupColorList[i].name,
                    iImageKey,
                    // Key not used in this case;
                    iImageKey);
            }

            // Lip Makeup Colors Branch
            for (var i = 0; i < MasterLip_MakeupColorList.Count; i++)
            {
                theTree.Nodes["Lip Makeup Colors"].Nodes.Add(MasterLip_MakeupColorList[i].name,
                    MasterLip_MakeupColorList[i].name,
                    iImageKey,
                    // Key not used in this case;
                    iImageKey);
            }

            // Brow Stubble Colors Branch
            for (var i = 0; i < MasterBrow_StubbleColorList.Count; i++)
            {
                theTree.Nodes["Brow Stubble Colors"].Nodes.Add(MasterBrow_StubbleColorList[i].name,
                    MasterBrow_StubbleColorList[i].name,
                    iImageKey,
                    // Key not used in this case;
                    iImageKey);
            }

            // Crew Cut Colors Branch
            for (var i = 0; i < MasterCrew_CutColorList.Count; i++)
            {
                theTree.Nodes["Crew Cut Colors"].Nodes.Add(MasterCrew_CutColorList[i].name,
                    MasterCrew_CutColorList[i].name,
                    iImageKey,
                    // Key not used in this case;
                    iImageKey);
            }

            // Tattoo Colors Branch
            for (var i = 0; i < MasterTattooColorList.Count; i++)
            {
                theTree.Nodes["Tattoo Colors"].Nodes.Add(MasterTattooColorList[i].name,
                    MasterTattooColorList[i].name,
                    iImageKey,
                    // Key not used in this case;
                    iImageKey);
            }

            // Tattoos Branch
            for (var i = 0; i < MasterTattooList.Count; i++)
            {
                theTree.Nodes["Tattoos"].Nodes.Add(MasterTattooList[i].name,
                    MasterTattooList[i].name,
                    iImageKey,
                    // Key not used in this case;
                    iImageKey);
            }

            // Skins Branch
            for (var i = 0; i < MasterSkinList.Count; i++)
            {
                theTree.Nodes["Skins"].Nodes.Add(MasterSkinList[i].name,
                    MasterSkinList[i].name,
                    iImageKey,
                    // Key not used in this case;
                    iImageKey);
            }
        }

        /// <summary>
        /// Marks each referenced name in the References tree as found (icon 1) or not found (icon
        /// 2). Candidates are the file names under the override directory, the strings read from
        /// ERF files in the Addins folder and every resource name in the embedded DAO default. A
        /// head name must equal a candidate, ignoring case. Any other name counts as found when
        /// some candidate contains it.
        /// </summary>
        private void List_To_ReferencesGrid()
        {
            UpdateStatusBar("Resolving References");

            // Starts from a fresh copy of the merged names, all with icon 1.
            PopulateTree(treeView_References, 1);

            // Now get a file listing of continuity overrides.
            var s_candidateList = GetOverrideFilesCollection(OverridePath);
            for (var i = 0; i < s_candidateList.Count; i++)
            {
                // Only the file name is kept, so a match cannot come from a folder name in the
                // path.
                s_candidateList[i] = System.IO.Path.GetFileName(s_candidateList[i]);
            }

            // Add ERF files for verification as well.
            s_candidateList.AddRange(GetERFFilesCollection());

            // Adding the default names means any name that appears in the embedded default file
            // counts as found.
            s_candidateList.AddRange(GetDefaultCharGenResources());

            // A separate copy of the default names, used only to tag matching entries with
            // (BioWare).
            var default_chargen_list = GetDefaultCharGenResources();

            // Go for each node/resource and highlight item in List if found.
            var b_found = false;

            for (var i = 0; i < treeView_References.Nodes.Count; i++)
            {
                for (var k = 0; k < treeView_References.Nodes[i].Nodes.Count; k++)
                {
                    // Nodes with empty text are left untouched and keep icon 1.
                    if (treeView_References.Nodes[i].Nodes[k].Text != "")
                    {
                        // Parent.Text is the category label, so this branch covers the head
                        // categories. Only the text of child nodes is ever changed here, never
                        // that of category nodes.
                        if (treeView_References.Nodes[i].Nodes[k].Parent.Text.Contains("Head"))
                        {
                            // Make this an exact comparison.
                            // This fixes the bug where bad references disappear in the
                            // article uc4_female_head and articleuc4_femalebody_low.elr
                            b_found = s_candidateList.Contains(treeView_References.Nodes[i].Nodes[k].Text,
                                StringComparer.OrdinalIgnoreCase);
                            // NOTE: If the head is a bad reference in the Heads Node, scan the
                            // Default File resources list to see if the head is a bad reference
                            // if removed, this would mean a custom content head that is a bad reference - BAD.
                            // If it is in the Default List, mark it up like the CharGen file entries and continue.
                            // This fixes the bug where Elven_Male is not detected as a bad reference using the old
                            // comparision method
                            if (default_chargen_list.Contains(treeView_References.Nodes[i].Nodes[k].Text))
                            {
                                // Appending to Text leaves Name unchanged. RemoveBadReferences
                                // compares Name, so the tag does not stop a later match. This
                                // Contains check is case-sensitive, unlike the found test above.
                                treeView_References.Nodes[i].Nodes[k].Text += @"    (BioWare)";
                            }
                        }
                        else
                        {
                            var comp_str = treeView_References.Nodes[i].Nodes[k].Text;
                            // Substring match that ignores case. A reference skin01 matches
                            // skin01.dds and also skin010.dds, and every match becomes a child
                            // node under the reference.
                            var match_list = s_candidateList.FindAll(item => item.Contains(comp_str,
                                StringComparison.OrdinalIgnoreCase));
                            // If more than one file is found, mark up by adding leaves under the parent node.
                            if (match_list.Count > 1)
                            {
                                for (var j = 0; j < match_list.Count; j++)
                                {
                                    treeView_References.Nodes[i].Nodes[k].Nodes.Add(match_list[j], match_list[j], 1, 1);
                                }
                                b_found = true;
                            }
                            else if (match_list.Count == 1)
                            {
                                // With exactly one match, j is 0, so Nodes[j] below is the child
                                // just added. That child is tagged when the matching candidate is
                                // itself a name from the default file.
                                for (var j = 0; j < match_list.Count; j++)
                                {
                                    treeView_References.Nodes[i].Nodes[k].Nodes.Add(match_list[j], match_list[j], 1, 1);

                                    // This is a bug workaround - if DAO chargenmorphcfg file
                                    // so there is no point checking it.
                                    // Just don't check it and let it go.
                                    if (default_chargen_list.Contains(match_list[j]))
                                    {
                                        treeView_References.Nodes[i].Nodes[k].Nodes[j].Text += @"    (BioWare)";
                                    }
                                }
                                b_found = true;
                            }
                            else if (match_list.Count == 0)
                            {
                                // No candidate contains the name, so it will be marked as not
                                // found.
                                b_found = false;
                            }
                        }
                        // b_found is assigned in every branch above before it is read here.
                        if (b_found)
                        {
                            treeView_References.Nodes[i].Nodes[k].ImageIndex = 1;
                            treeView_References.Nodes[i].Nodes[k].SelectedImageIndex = 1;
                        }
                        else
                        {
                            // Icon 2 is what Does_Tree_Contain_Bad_Refs and RemoveBadReferences
                            // treat as a bad reference.
                            treeView_References.Nodes[i].Nodes[k].ImageIndex = 2; // Make this an X
                            treeView_References.Nodes[i].Nodes[k].SelectedImageIndex = 2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Always reads the DAO embedded default, whatever the mode. It returns the name attribute
        /// of every resource element in document order, duplicates included.
        /// </summary>
        private List<String> GetDefaultCharGenResources()
        {
            _textStreamReader = new StreamReader(_assembly.GetManifestResourceStream("DA_CharGenMorphCompiler.chargenmorphcfg.xml"));
            var xDoc = new XmlDocument();
            xDoc.Load(_textStreamReader);
            var xList = xDoc.GetElementsByTagName("resource");
            var temp_list = new List<String>();
            for (var i = 0; i < xList.Count; i++)
            {
                temp_list.Add(xList[i].Attributes["name"].Value);
            }
            _textStreamReader.Close();
            return temp_list;
        }

        /// <summary>
        /// Full paths of every file below the directory, searched recursively. Directory.GetFiles
        /// throws if the directory does not exist.
        /// </summary>
        private List<string> GetOverrideFilesCollection(string path)
        {
            return Directory.GetFiles(path, "*", SearchOption.AllDirectories).ToList();
        }

        /// <summary>
        /// Collects strings from every .erf file below the Dragon Age Addins folder in Documents,
        /// or returns an empty list when that folder does not exist. Each file is checked with
        /// IsEncryptedPRC, and the result is passed on to ERF_Functions.GetERFStrings.
        /// </summary>
        private List<string> GetERFFilesCollection()
        {
            var s_addinsDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                              @"\BioWare\Dragon Age\Addins";
            if (Directory.Exists(s_addinsDir))
            {
                var s_candidateList = Directory.GetFiles(s_addinsDir, "*.erf", SearchOption.AllDirectories).ToList();

                var ret = new List<String>();
                foreach (var erf in s_candidateList)
                {
                    // The encryption flag comes only from the file's path, not from its contents.
                    var b_encrypted = IsEncryptedPRC(erf);
                    ret.AddRange(ERF_Functions.GetERFStrings(erf, b_encrypted));
                }
                return ret;
            }
            return new List<string>();
        }

        /// <summary>
        /// Returns the game install folder for the current mode from the registry, or null when
        /// none of the four keys exists.
        /// </summary>
        private String GetRegistryInfo()
        {
            // First see if there is a BioWare install key.
            // Lookup order: the Wow6432Node key first, then the plain key, then the two uninstall
            // entries. The first key found wins, even when a later one holds a different path.
            var key = Registry.LocalMachine.OpenSubKey(daMode == DA_Mode.DAO
                ? @"SOFTWARE\Wow6432Node\BioWare\Dragon Age"
                : @"SOFTWARE\Wow6432Node\BioWare\Dragon Age 2");
            if (key != null)
            {
                // GetValue returns null when the Path value is missing, and ToString then throws.
                return key.GetValue("Path").ToString();
            }

            // Then the old 32 bit one.
            key = Registry.LocalMachine.OpenSubKey(daMode == DA_Mode.DAO
                ? @"SOFTWARE\BioWare\Dragon Age"
                : @"SOFTWARE\BioWare\Dragon Age 2");
            if (key != null)
            {
                return key.GetValue("Path").ToString();
            }

            // Then the uninstall key 32 bit.
            key = Registry.LocalMachine.OpenSubKey(daMode == DA_Mode.DAO
                ? @"Software\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{AEC81925-9C76-4707-84A9-40696C613ED3}"
                : @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{F2E23139-3404-4E3C-9855-7724415D62A5}");
            if (key != null)
            {
                var s_readmePath = key.GetValue("Readme").ToString();

                // The install folder is the Readme value up to \docs\readme. For example,
                // D:\Games\DragonAge\docs\readme.txt gives D:\Games\DragonAge. The search is
                // case-sensitive, and a value without that text gives -1, which makes Substring
                // throw.
                var index = s_readmePath.IndexOf(@"\docs\readme");
                return s_readmePath.Substring(0, index);
            }

            // Then the uninstall key 64 bit
            key = Registry.LocalMachine.OpenSubKey(daMode == DA_Mode.DAO
                ? @"Software\Microsoft\Windows\CurrentVersion\Uninstall\{AEC81925-9C76-4707-84A9-40696C613ED3}"
                : @"Software\Microsoft\Windows\CurrentVersion\Uninstall\{F2E23139-3404-4E3C-9855-7724415D62A5}");
            if (key != null)
            {
                var s_readmePath = key.GetValue("Readme").ToString();

                var index = s_readmePath.IndexOf(@"\docs\readme");
                return s_readmePath.Substring(0, index);
            }

            return null;
        }

        private void toolStripMenuItem_ExpandAll_Click(object sender, EventArgs e)
        {
            // BeginUpdate and EndUpdate suppress repainting while every node expands, so the tree
            // redraws only once.
            treeView_References.BeginUpdate();
            treeView_References.ExpandAll();
            treeView_References.EndUpdate();
        }

        private void toolStripMenuItem_CollapseAll_Click(object sender, EventArgs e)
        {
            treeView_References.BeginUpdate();
            treeView_References.CollapseAll();
            treeView_References.EndUpdate();
        }

        private void expandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Needs a selected node. With none, SelectedNode is null and the call throws.
            treeView_References.SelectedNode.Expand();
        }

        private void collapseSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            treeView_References.SelectedNode.Collapse();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same batched redraw as the References tree handlers, applied to the Final XML
            // Structure tree.
            treeView_FinalStruct.BeginUpdate();
            treeView_FinalStruct.ExpandAll();
            treeView_FinalStruct.EndUpdate();
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            treeView_FinalStruct.BeginUpdate();
            treeView_FinalStruct.CollapseAll();
            treeView_FinalStruct.EndUpdate();
        }

        private void exToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Like the References handler, this needs a selected node in the Final XML Structure
            // tree.
            treeView_FinalStruct.SelectedNode.Expand();
        }

        private void collapseSelectedToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            treeView_FinalStruct.SelectedNode.Collapse();
        }

        private void button_RemoveBadRefs_Click(object sender, EventArgs e)
        {
            RemoveBadReferences();
        }

        /// <summary>
        /// Walks the whole subtree recursively and sets b_FoundBadRef when any node has icon 2. It
        /// never clears the flag, so the caller resets it first.
        /// </summary>
        private void Does_Tree_Contain_Bad_Refs(TreeNodeCollection nodes)
        {
            foreach (TreeNode curNode in nodes)
            {
                // Do operation on current node here
                if (curNode.ImageIndex == 2)
                {
                    b_FoundBadRef = true;
                }
                // Do a recursive call to the current nodes children
                Does_Tree_Contain_Bad_Refs(curNode.Nodes);
            }
        }

        /// <summary>
        ///     Removes bad references from chargenmorphcfg.xml
        /// </summary>
        private void RemoveBadReferences()
        {
            // Works on the compiled file in the startup folder. Each resource element whose name
            // equals the Name of an icon-2 node in the matching category is deleted, that node is
            // coloured blue, and i_refs counts the removals. The loops cover six head lists, six
            // hair lists, two beard lists and eleven top-level lists, which is the full DAO
            // layout. The button is enabled only after a DAO compile.
            Int32 i_refs = 0;

            // Does the tree have any bad references?
            b_FoundBadRef = false;

            // The scan covers every level of the tree, although only category children are ever
            // given icon 2.
            Does_Tree_Contain_Bad_Refs(treeView_References.Nodes);

            if (b_FoundBadRef)
            {
                if (
                    MessageBox.Show(@"Are you sure you want to remove all bad references from the XML file?",
                        @"Really remove bad references?",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    UpdateStatusBar(@"Removing bad references...");
                    // Load the xml file as a huge string and modify it
                    var xmlfile = new StreamReader(Application.StartupPath + @"\chargenmorphcfg.xml");
                    // The whole file is read as a string and the reader closed before parsing, so
                    // the same path can be overwritten later.
                    var s_contents = xmlfile.ReadToEnd();
                    xmlfile.Close();

                    var xDoc = new XmlDocument();
                    // Whitespace is kept while elements are removed, so the edits leave the rest
                    // of the text as it was. The reload at the end then drops it and reformats.
                    xDoc.PreserveWhitespace = true;
                    xDoc.LoadXml(s_contents);
                    MemoryStream reformatStream;
                    for (var i = 0; i < 6; i++)
                    {
                        String s_nodecat;
                        String s_nodekey;

                        switch (i)
                        {
                            case 0:
                                s_nodecat = "human_male";
                                s_nodekey = @"Heads - Human Male Head";
                                break;
                            case 1:
                                s_nodecat = "human_female";
                                s_nodekey = @"Heads - Human Female Head";
                                break;
                            case 2:
                                s_nodecat = "dwarf_male";
                                s_nodekey = @"Heads - Dwarf Male Head";
                                break;
                            case 3:
                                s_nodecat = "dwarf_female";
                                s_nodekey = @"Heads - Dwarf Female Head";
                                break;
                            case 4:
                                s_nodecat = "elf_male";
                                s_nodekey = @"Heads - Elf Male Head";
                                break;
                            default:
                                s_nodecat = "elf_female";
                                s_nodekey = @"Heads - Elf Female Head";
                                break;
                        }

                        // The indexers return the named child elements. The compile writes every
                        // category in DAO mode, so each lookup finds its element.
                        XmlNodeList nodelist = xDoc["morph_config"]["heads"][s_nodecat].GetElementsByTagName("resource");
                        for (var j = 0; j < nodelist.Count; j++)
                        {
                            var s_name = nodelist[j].Attributes["name"].Value;
                            // Names in a category are unique after MakeList, so at most one tree
                            // node matches each element.
                            for (var k = 0; k < treeView_References.Nodes[s_nodekey].Nodes.Count; k++)
                            {
                                // Comparing Name rather than Text means the (BioWare) suffix added
                                // to Text does not block a match.
                                if (treeView_References.Nodes[s_nodekey].Nodes[k].Name == s_name &&
                                    treeView_References.Nodes[s_nodekey].Nodes[k].ImageIndex == 2)
                                {
                                    // Remove node from xml tree
                                    i_refs++;
                                    // Blue marks the nodes whose elements were removed, so the
                                    // tree shows what changed.
                                    treeView_References.Nodes[s_nodekey].Nodes[k].ForeColor = Color.Blue;
                                    nodelist[j].ParentNode.RemoveChild(nodelist[j]);
                                    // GetElementsByTagName returns a live list. Removing an
                                    // element shifts the later ones down, so j-- makes the next
                                    // pass of the outer loop read the element that moved into slot
                                    // j.
                                    j--;
                                }
                            }
                        }
                    }


                    for (var i = 0; i < 6; i++)
                    {
                        String s_nodecat;
                        String s_nodekey;

                        switch (i)
                        {
                            case 0:
                                s_nodecat = "human_male";
                                s_nodekey = @"Hairs - Human Male Hair";
                                break;
                            case 1:
                                s_nodecat = "human_female";
                                s_nodekey = @"Hairs - Human Female Hair";
                                break;
                            case 2:
                                s_nodecat = "dwarf_male";
                                s_nodekey = @"Hairs - Dwarf Male Hair";
                                break;
                            case 3:
                                s_nodecat = "dwarf_female";
                                s_nodekey = @"Hairs - Dwarf Female Hair";
                                break;
                            case 4:
                                s_nodecat = "elf_male";
                                s_nodekey = @"Hairs - Elf Male Hair";
                                break;
                            default:
                                s_nodecat = "elf_female";
                                s_nodekey = @"Hairs - Elf Female Hair";
                                break;
                        }

                        // Same matching as the heads loop, run on the hairs container with the
                        // Hairs category nodes.
                        XmlNodeList xmlNodeList = xDoc["morph_config"]["hairs"][s_nodecat].GetElementsByTagName("resource");
                        for (var j = 0; j < xmlNodeList.Count; j++)
                        {
                            var s_name = xmlNodeList[j].Attributes["name"].Value;
                            for (var k = 0; k < treeView_References.Nodes[s_nodekey].Nodes.Count; k++)
                            {
                                if (treeView_References.Nodes[s_nodekey].Nodes[k].Name == s_name &&
                                    treeView_References.Nodes[s_nodekey].Nodes[k].ImageIndex == 2)
                                {
                                    // Remove node from xml tree
                                    i_refs++;
                                    treeView_References.Nodes[s_nodekey].Nodes[k].ForeColor = Color.Blue;
                                    xmlNodeList[j].ParentNode.RemoveChild(xmlNodeList[j]);
                                    j--;
                                }
                            }
                        }
                    }

                    // Now the beards

                    for (var i = 0; i < 2; i++)
                    {
                        String s_nodecat;
                        String s_nodekey;

                        switch (i)
                        {
                            case 0:
                                s_nodecat = "human_male";
                                s_nodekey = @"Beards - Human Male Beard";
                                break;
                            default:
                                s_nodecat = "dwarf_male";
                                s_nodekey = @"Beards - Dwarf Male Beard";
                                break;
                        }

                        // Beards have only the human and dwarf male lists, matched the same way.
                        XmlNodeList x_Nodelist =
                            xDoc["morph_config"]["beards"][s_nodecat].GetElementsByTagName("resource");
                        for (var j = 0; j < x_Nodelist.Count; j++)
                        {
                            var s_name = x_Nodelist[j].Attributes["name"].Value;
                            for (var k = 0; k < treeView_References.Nodes[s_nodekey].Nodes.Count; k++)
                            {
                                if (treeView_References.Nodes[s_nodekey].Nodes[k].Name == s_name &&
                                    treeView_References.Nodes[s_nodekey].Nodes[k].ImageIndex == 2)
                                {
                                    // Remove node from xml tree
                                    i_refs++;
                                    treeView_References.Nodes[s_nodekey].Nodes[k].ForeColor = Color.Blue;
                                    x_Nodelist[j].ParentNode.RemoveChild(x_Nodelist[j]);
                                    j--;
                                }
                            }
                        }
                    }

                    // Now for the rest of the xml file.

                    for (var i = 0; i < 11; i++)
                    {
                        String s_nodecat;
                        String s_nodekey;

                        switch (i)
                        {
                            case 0:
                                s_nodecat = "hair_colors";
                                s_nodekey = @"Hair Colors";
                                break;
                            case 1:
                                s_nodecat = "skin_colors";
                                s_nodekey = @"Skin Colors";
                                break;
                            case 2:
                                s_nodecat = "eyes_colors";
                                s_nodekey = @"Eye Colors";
                                break;
                            case 3:
                                s_nodecat = "eyes_makeup_colors";
                                s_nodekey = @"Eye Makeup Colors";
                                break;
                            case 4:
                                s_nodecat = "blush_makeup_colors";
                                s_nodekey = @"Blush Makeup Colors";
                                break;
                            case 5:
                                s_nodecat = "lip_makeup_colors";
                                s_nodekey = @"Lip Makeup Colors";
                                break;
                            case 6:
                                s_nodecat = "brow_stubble_colors";
                                s_nodekey = @"Brow Stubble Colors";
                                break;
                            case 7:
                                s_nodecat = "crew_cut_colors";
                                s_nodekey = @"Crew Cut Colors";
                                break;
                            case 8:
                                s_nodecat = "tattoo_colors";
                                s_nodekey = @"Tattoo Colors";
                                break;
                            case 9:
                                s_nodecat = "tattoos";
                                s_nodekey = @"Tattoos";
                                break;
                            default:
                                s_nodecat = "skins";
                                s_nodekey = @"Skins";
                                break;
                        }
                        // These categories sit directly under morph_config, so no container lookup
                        // is needed.
                        XmlNodeList xList = xDoc["morph_config"][s_nodecat].GetElementsByTagName("resource");
                        for (var j = 0; j < xList.Count; j++)
                        {
                            var s_name = xList[j].Attributes["name"].Value;
                            for (var k = 0; k < treeView_References.Nodes[s_nodekey].Nodes.Count; k++)
                            {
                                if (treeView_References.Nodes[s_nodekey].Nodes[k].Name == s_name &&
                                    treeView_References.Nodes[s_nodekey].Nodes[k].ImageIndex == 2)
                                {
                                    // Remove node from xml tree
                                    i_refs++;
                                    treeView_References.Nodes[s_nodekey].Nodes[k].ForeColor = Color.Blue;
                                    xList[j].ParentNode.RemoveChild(xList[j]);
                                    j--;
                                }
                            }
                        }
                    }

                    // Round-trip through a stream to reformat the document
                    reformatStream = new MemoryStream();
                    // The document is saved with its whitespace, then reloaded with
                    // PreserveWhitespace off, so whitespace-only text, including the gaps left by
                    // removals, is dropped. XmlDocument.Save then indents the output afresh.
                    xDoc.Save(reformatStream);
                    reformatStream.Position = 0;
                    xDoc.PreserveWhitespace = false;
                    xDoc.Load(reformatStream);
                    // The result overwrites the compiled file in the startup folder. It is then
                    // copied into the override directory below.
                    xDoc.Save(Application.StartupPath + @"\chargenmorphcfg.xml");

                    reformatStream.Close();


                    if (
                        System.IO.Path.Combine(OverridePath, "chargenmorphcfg.xml") !=
                        (Application.StartupPath + @"\chargenmorphcfg.xml"))
                    {
                        UpdateStatusBar("Copying fixed chargenmorphcfg.xml to override directory");
                        try
                        {
                            // Same path test as in the compile handler: when the strings are
                            // equal, the file is already in place and no copy is made.
                            CopyFileTo(Application.StartupPath + @"\chargenmorphcfg.xml",
                                OverridePath + @"\chargenmorphcfg.xml");
                        }
                        catch (Exception ex)
                        {
                            // A failed copy is shown in place of the success message, and the
                            // button stays enabled to try again.
                            MessageBox.Show(ex.Message + "\n" +
                                            ex.Data + "\n" +
                                            ex.GetBaseException() + "\n" +
                                            ex.InnerException);
                            UpdateStatusBar("Ready");
                            return;
                        }
                    }

                    // Reached only when the copy succeeded or was not needed. A failed copy
                    // returns above with the button still enabled.
                    MessageBox.Show(@"All bad references removed." + "\n\n" +
                                    "Total of " + i_refs + @" references were removed.",
                        @"Bad references removed",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    // Disabled until the next DAO compile rebuilds the References tree.
                    button_RemoveBadRefs.Enabled = false;
                }
            }
            else
            {
                // With no icon-2 nodes, nothing is loaded or written, and the button is disabled.
                MessageBox.Show(@"No bad references found in the chargenmorphcfg.xml file.", @"No bad references found",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                button_RemoveBadRefs.Enabled = false;
            }

            UpdateStatusBar("Ready");
        }

        public static Boolean IsEncryptedPRC(String s_filename)
        {
            // This is a case-sensitive path test only. A file under ...\Addins\dao_prc_x\ (or
            // .../dao_prc_x/ as Mono lists it) returns true, while one under \DAO_PRC_x\ returns
            // false.
            if (!Regex.IsMatch(s_filename, @"[\\/]dao_prc"))
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Mirrors the checkbox into the singleton's logging switch. The constructor's ini load
        /// raises this handler whenever it changes the box.
        /// </summary>
        private void checkBox_Log_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_Log.CheckState == CheckState.Checked)
            {
                global_sing.bLoggingEnabled = true;
            }
            else
            {
                global_sing.bLoggingEnabled = false;
            }
        }

        /// <summary>
        /// Same shell open as the other link handlers, but inside a try, so a failure is only
        /// logged.
        /// </summary>
        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                String target = "http://members.example/index.php?id=1";

                if (target != null && target.StartsWith("http")) // If a valid target is found naivgate to it.
                {
                    System.Diagnostics.Process.Start(target);
                }
            }
            catch (Exception ex)
            {
                global_sing.Log(ex.Message + "\n" +
                                ex.Data + "\n" +
                                ex.InnerException + "\n" +
                                ex.Source + "\n" +
                                ex.StackTrace + "\n" +
                                ex.TargetSite);
            }
        }

        /// <summary>
        /// Closing this form ends the whole application, including any other windows it has open.
        /// </summary>
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }
    }
}
