namespace DA_CharGenMorphCompiler
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Files", 0, 0);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Heads - Human Male Head", 0, 0);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Heads - Human Female Head", 0, 0);
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Heads - Dwarf Male Head", 0, 0);
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Heads - Dwarf Female Head", 0, 0);
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Heads - Elf Male Head", 0, 0);
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Heads - Elf Female Head", 0, 0);
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Hairs - Human Male Hair", 0, 0);
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Hairs - Human Female Hair", 0, 0);
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Hairs - Dwarf Male Hair", 0, 0);
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Hairs - Dwarf Female Hair", 0, 0);
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Hairs - Elf Male Hair", 0, 0);
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Hairs - Elf Female Hair", 0, 0);
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Beards - Human Male Beard", 0, 0);
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Beards - Dwarf Male Beard", 0, 0);
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Hair Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Skin Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("Eye Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("Eye Makeup Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("Blush Makeup Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("Lip Makeup Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("Brow Stubble Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("Crew Cut Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("Tattoo Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("Tattoos", 0, 0);
            System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode("Skins", 0, 0);
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("Heads - Human Male Head", 0, 0);
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("Heads - Human Female Head", 0, 0);
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("Heads - Dwarf Male Head", 0, 0);
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("Heads - Dwarf Female Head", 0, 0);
            System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("Heads - Elf Male Head", 0, 0);
            System.Windows.Forms.TreeNode treeNode32 = new System.Windows.Forms.TreeNode("Heads - Elf Female Head", 0, 0);
            System.Windows.Forms.TreeNode treeNode33 = new System.Windows.Forms.TreeNode("Hairs - Human Male Hair", 0, 0);
            System.Windows.Forms.TreeNode treeNode34 = new System.Windows.Forms.TreeNode("Hairs - Human Female Hair", 0, 0);
            System.Windows.Forms.TreeNode treeNode35 = new System.Windows.Forms.TreeNode("Hairs - Dwarf Male Hair", 0, 0);
            System.Windows.Forms.TreeNode treeNode36 = new System.Windows.Forms.TreeNode("Hairs - Dwarf Female Hair", 0, 0);
            System.Windows.Forms.TreeNode treeNode37 = new System.Windows.Forms.TreeNode("Hairs - Elf Male Hair", 0, 0);
            System.Windows.Forms.TreeNode treeNode38 = new System.Windows.Forms.TreeNode("Hairs - Elf Female Hair", 0, 0);
            System.Windows.Forms.TreeNode treeNode39 = new System.Windows.Forms.TreeNode("Beards - Human Male Beard", 0, 0);
            System.Windows.Forms.TreeNode treeNode40 = new System.Windows.Forms.TreeNode("Beards - Dwarf Male Beard", 0, 0);
            System.Windows.Forms.TreeNode treeNode41 = new System.Windows.Forms.TreeNode("Hair Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode42 = new System.Windows.Forms.TreeNode("Skin Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode43 = new System.Windows.Forms.TreeNode("Eye Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode44 = new System.Windows.Forms.TreeNode("Eye Makeup Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode45 = new System.Windows.Forms.TreeNode("Blush Makeup Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode46 = new System.Windows.Forms.TreeNode("Lip Makeup Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode47 = new System.Windows.Forms.TreeNode("Brow Stubble Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode48 = new System.Windows.Forms.TreeNode("Crew Cut Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode49 = new System.Windows.Forms.TreeNode("Tattoo Colors", 0, 0);
            System.Windows.Forms.TreeNode treeNode50 = new System.Windows.Forms.TreeNode("Tattoos", 0, 0);
            System.Windows.Forms.TreeNode treeNode51 = new System.Windows.Forms.TreeNode("Skins", 0, 0);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_CompileConflicting = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBox_Log = new System.Windows.Forms.CheckBox();
            this.check_PreviewXMLStruct = new System.Windows.Forms.CheckBox();
            this.checkBox_BackupXmls = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.treeView_DetectedXmls = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.button_GenerateDefaultXML = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label_TotalXmls = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.propertyGridEx1 = new PropertyGridEx.PropertyGridEx();
            this.tabPage_Refs = new System.Windows.Forms.TabPage();
            this.treeView_References = new System.Windows.Forms.TreeView();
            this.contextMenuStrip_References = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.expandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.collapseSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button_RemoveBadRefs = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.treeView_FinalStruct = new System.Windows.Forms.TreeView();
            this.contextMenuStrip_XMLPrev = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.collapseSelectedToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.label_Version = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage_Refs.SuspendLayout();
            this.contextMenuStrip_References.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.contextMenuStrip_XMLPrev.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage_Refs);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.ShowToolTips = true;
            this.tabControl1.Size = new System.Drawing.Size(769, 492);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(761, 466);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Compiler";
            this.tabPage1.ToolTipText = "Use this panel to scan for and compile xml files from your Dragon Age install and My Documents override directories.";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button_CompileConflicting);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 393);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(755, 70);
            this.panel1.TabIndex = 14;
            // 
            // button_CompileConflicting
            // 
            this.button_CompileConflicting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_CompileConflicting.Image = ((System.Drawing.Image)(resources.GetObject("button_CompileConflicting.Image")));
            this.button_CompileConflicting.Location = new System.Drawing.Point(103, 3);
            this.button_CompileConflicting.Name = "button_CompileConflicting";
            this.button_CompileConflicting.Size = new System.Drawing.Size(548, 49);
            this.button_CompileConflicting.TabIndex = 11;
            this.button_CompileConflicting.Text = "Compile conflicting chargenmorphcfg.xml files into singular XML file / Remove bad references";
            this.button_CompileConflicting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolTip1.SetToolTip(this.button_CompileConflicting, "Compiles all xml files into a single master file & verifies the references listed in the file.");
            this.button_CompileConflicting.UseVisualStyleBackColor = true;
            this.button_CompileConflicting.Click += new System.EventHandler(this.button_CompileConflicting_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.checkBox_Log);
            this.groupBox2.Controls.Add(this.check_PreviewXMLStruct);
            this.groupBox2.Controls.Add(this.checkBox_BackupXmls);
            this.groupBox2.Location = new System.Drawing.Point(3, 309);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(755, 81);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Configuration";
            // 
            // checkBox_Log
            // 
            this.checkBox_Log.AutoSize = true;
            this.checkBox_Log.Location = new System.Drawing.Point(247, 16);
            this.checkBox_Log.Name = "checkBox_Log";
            this.checkBox_Log.Size = new System.Drawing.Size(91, 17);
            this.checkBox_Log.TabIndex = 14;
            this.checkBox_Log.Text = "Generate Log";
            this.toolTip1.SetToolTip(this.checkBox_Log, "If enabled, logs various events in the log file.");
            this.checkBox_Log.UseVisualStyleBackColor = true;
            this.checkBox_Log.CheckedChanged += new System.EventHandler(this.checkBox_Log_CheckedChanged);
            // 
            // check_PreviewXMLStruct
            // 
            this.check_PreviewXMLStruct.AutoSize = true;
            this.check_PreviewXMLStruct.Location = new System.Drawing.Point(247, 40);
            this.check_PreviewXMLStruct.Name = "check_PreviewXMLStruct";
            this.check_PreviewXMLStruct.Size = new System.Drawing.Size(220, 17);
            this.check_PreviewXMLStruct.TabIndex = 13;
            this.check_PreviewXMLStruct.Text = "Don't populate Final XML Structure panel";
            this.toolTip1.SetToolTip(this.check_PreviewXMLStruct, "If enabled, the Final XML Structure Panel will not be populated.");
            this.check_PreviewXMLStruct.UseVisualStyleBackColor = true;
            // 
            // checkBox_BackupXmls
            // 
            this.checkBox_BackupXmls.AutoSize = true;
            this.checkBox_BackupXmls.Checked = true;
            this.checkBox_BackupXmls.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_BackupXmls.Location = new System.Drawing.Point(6, 16);
            this.checkBox_BackupXmls.Name = "checkBox_BackupXmls";
            this.checkBox_BackupXmls.Size = new System.Drawing.Size(102, 17);
            this.checkBox_BackupXmls.TabIndex = 7;
            this.checkBox_BackupXmls.Text = "Backup xml files";
            this.toolTip1.SetToolTip(this.checkBox_BackupXmls, "If enabled, CharGenMorph Compiler will backup all xml files to its backup directory");
            this.checkBox_BackupXmls.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.treeView_DetectedXmls);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(755, 306);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Detected xml files";
            // 
            // treeView_DetectedXmls
            // 
            this.treeView_DetectedXmls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView_DetectedXmls.ImageIndex = 0;
            this.treeView_DetectedXmls.ImageList = this.imageList1;
            this.treeView_DetectedXmls.Location = new System.Drawing.Point(3, 16);
            this.treeView_DetectedXmls.Name = "treeView_DetectedXmls";
            treeNode1.ImageIndex = 0;
            treeNode1.Name = "Files";
            treeNode1.SelectedImageIndex = 0;
            treeNode1.Text = "Files";
            this.treeView_DetectedXmls.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.treeView_DetectedXmls.SelectedImageIndex = 0;
            this.treeView_DetectedXmls.Size = new System.Drawing.Size(554, 287);
            this.treeView_DetectedXmls.TabIndex = 3;
            this.treeView_DetectedXmls.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_DetectedXmls_NodeMouseDoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "Folder.bmp");
            this.imageList1.Images.SetKeyName(1, "OK.bmp");
            this.imageList1.Images.SetKeyName(2, "NotFound.bmp");
            this.imageList1.Images.SetKeyName(3, "XML.bmp");
            this.imageList1.Images.SetKeyName(4, "Object_Field.bmp");
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button_GenerateDefaultXML);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.button3);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label_TotalXmls);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(557, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(195, 287);
            this.panel2.TabIndex = 13;
            // 
            // button_GenerateDefaultXML
            // 
            this.button_GenerateDefaultXML.Image = ((System.Drawing.Image)(resources.GetObject("button_GenerateDefaultXML.Image")));
            this.button_GenerateDefaultXML.Location = new System.Drawing.Point(6, 196);
            this.button_GenerateDefaultXML.Name = "button_GenerateDefaultXML";
            this.button_GenerateDefaultXML.Size = new System.Drawing.Size(185, 43);
            this.button_GenerateDefaultXML.TabIndex = 18;
            this.button_GenerateDefaultXML.Text = "Generate default DA:O chargenmorphcfg.xml";
            this.button_GenerateDefaultXML.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.button_GenerateDefaultXML, "This will generate the default chargenmorphcfg.xml file should you need it.");
            this.button_GenerateDefaultXML.UseVisualStyleBackColor = true;
            this.button_GenerateDefaultXML.Click += new System.EventHandler(this.button_GenerateDefaultXML_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(7, 123);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(180, 52);
            this.label7.TabIndex = 19;
            this.label7.Text = "You can double-click on a file to open it in the default XML Viewer.";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(180, 69);
            this.label1.TabIndex = 16;
            this.label1.Text = "If there is only one file, the compiler will verify the xml file before enabling the references tab functionality. This happens automatically after compiling.";
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(6, 241);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(185, 43);
            this.button3.TabIndex = 15;
            this.button3.Text = "Scan for XML files";
            this.button3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.button3, "Scans paths for xml files");
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(7, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(180, 36);
            this.label3.TabIndex = 14;
            this.label3.Text = "These files will be compiled into a singular master xml file.";
            // 
            // label_TotalXmls
            // 
            this.label_TotalXmls.AutoSize = true;
            this.label_TotalXmls.Location = new System.Drawing.Point(7, 3);
            this.label_TotalXmls.Name = "label_TotalXmls";
            this.label_TotalXmls.Size = new System.Drawing.Size(34, 13);
            this.label_TotalXmls.TabIndex = 13;
            this.label_TotalXmls.Text = "Total:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.propertyGridEx1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(761, 466);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Path Configuration";
            this.tabPage2.ToolTipText = "Use this panel to configure your paths to point to your Dragon Age installation directory and My Documents override directory.";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // propertyGridEx1
            // 
            this.propertyGridEx1.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            // 
            // 
            // 
            this.propertyGridEx1.DocCommentDescription.AccessibleName = "";
            this.propertyGridEx1.DocCommentDescription.AutoEllipsis = true;
            this.propertyGridEx1.DocCommentDescription.Cursor = System.Windows.Forms.Cursors.Default;
            this.propertyGridEx1.DocCommentDescription.Location = new System.Drawing.Point(3, 18);
            this.propertyGridEx1.DocCommentDescription.Name = "";
            this.propertyGridEx1.DocCommentDescription.Size = new System.Drawing.Size(749, 37);
            this.propertyGridEx1.DocCommentDescription.TabIndex = 1;
            this.propertyGridEx1.DocCommentImage = null;
            // 
            // 
            // 
            this.propertyGridEx1.DocCommentTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.propertyGridEx1.DocCommentTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.propertyGridEx1.DocCommentTitle.Location = new System.Drawing.Point(3, 3);
            this.propertyGridEx1.DocCommentTitle.Name = "";
            this.propertyGridEx1.DocCommentTitle.Size = new System.Drawing.Size(749, 15);
            this.propertyGridEx1.DocCommentTitle.TabIndex = 0;
            this.propertyGridEx1.DocCommentTitle.UseMnemonic = false;
            this.propertyGridEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridEx1.Location = new System.Drawing.Point(3, 3);
            this.propertyGridEx1.Name = "propertyGridEx1";
            this.propertyGridEx1.SelectedObject = ((object)(resources.GetObject("propertyGridEx1.SelectedObject")));
            this.propertyGridEx1.ShowCustomProperties = true;
            this.propertyGridEx1.Size = new System.Drawing.Size(755, 460);
            this.propertyGridEx1.TabIndex = 0;
            // 
            // 
            // 
            this.propertyGridEx1.ToolStrip.AccessibleName = "ToolBar";
            this.propertyGridEx1.ToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.propertyGridEx1.ToolStrip.AllowMerge = false;
            this.propertyGridEx1.ToolStrip.AutoSize = false;
            this.propertyGridEx1.ToolStrip.CanOverflow = false;
            this.propertyGridEx1.ToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.propertyGridEx1.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.propertyGridEx1.ToolStrip.Location = new System.Drawing.Point(0, 1);
            this.propertyGridEx1.ToolStrip.Name = "";
            this.propertyGridEx1.ToolStrip.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.propertyGridEx1.ToolStrip.Size = new System.Drawing.Size(755, 25);
            this.propertyGridEx1.ToolStrip.TabIndex = 1;
            this.propertyGridEx1.ToolStrip.TabStop = true;
            this.propertyGridEx1.ToolStrip.Text = "PropertyGridToolBar";
            this.propertyGridEx1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridEx1_PropertyValueChanged);
            // 
            // tabPage_Refs
            // 
            this.tabPage_Refs.Controls.Add(this.treeView_References);
            this.tabPage_Refs.Controls.Add(this.panel3);
            this.tabPage_Refs.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Refs.Name = "tabPage_Refs";
            this.tabPage_Refs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Refs.Size = new System.Drawing.Size(761, 466);
            this.tabPage_Refs.TabIndex = 4;
            this.tabPage_Refs.Text = "References";
            this.tabPage_Refs.ToolTipText = "This panel shows a list of all referenced resources. You can remove bad references using this panel.";
            this.tabPage_Refs.UseVisualStyleBackColor = true;
            // 
            // treeView_References
            // 
            this.treeView_References.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView_References.ContextMenuStrip = this.contextMenuStrip_References;
            this.treeView_References.ImageIndex = 0;
            this.treeView_References.ImageList = this.imageList1;
            this.treeView_References.Location = new System.Drawing.Point(3, 6);
            this.treeView_References.Name = "treeView_References";
            treeNode2.ImageIndex = 0;
            treeNode2.Name = "Heads - Human Male Head";
            treeNode2.SelectedImageIndex = 0;
            treeNode2.Text = "Heads - Human Male Head";
            treeNode3.ImageIndex = 0;
            treeNode3.Name = "Heads - Human Female Head";
            treeNode3.SelectedImageIndex = 0;
            treeNode3.Text = "Heads - Human Female Head";
            treeNode4.ImageIndex = 0;
            treeNode4.Name = "Heads - Dwarf Male Head";
            treeNode4.SelectedImageIndex = 0;
            treeNode4.Text = "Heads - Dwarf Male Head";
            treeNode5.ImageIndex = 0;
            treeNode5.Name = "Heads - Dwarf Female Head";
            treeNode5.SelectedImageIndex = 0;
            treeNode5.Text = "Heads - Dwarf Female Head";
            treeNode6.ImageIndex = 0;
            treeNode6.Name = "Heads - Elf Male Head";
            treeNode6.SelectedImageIndex = 0;
            treeNode6.Text = "Heads - Elf Male Head";
            treeNode7.ImageIndex = 0;
            treeNode7.Name = "Heads - Elf Female Head";
            treeNode7.SelectedImageIndex = 0;
            treeNode7.Text = "Heads - Elf Female Head";
            treeNode8.ImageIndex = 0;
            treeNode8.Name = "Hairs - Human Male Hair";
            treeNode8.SelectedImageIndex = 0;
            treeNode8.Text = "Hairs - Human Male Hair";
            treeNode9.ImageIndex = 0;
            treeNode9.Name = "Hairs - Human Female Hair";
            treeNode9.SelectedImageIndex = 0;
            treeNode9.Text = "Hairs - Human Female Hair";
            treeNode10.ImageIndex = 0;
            treeNode10.Name = "Hairs - Dwarf Male Hair";
            treeNode10.SelectedImageIndex = 0;
            treeNode10.Text = "Hairs - Dwarf Male Hair";
            treeNode11.ImageIndex = 0;
            treeNode11.Name = "Hairs - Dwarf Female Hair";
            treeNode11.SelectedImageIndex = 0;
            treeNode11.Text = "Hairs - Dwarf Female Hair";
            treeNode12.ImageIndex = 0;
            treeNode12.Name = "Hairs - Elf Male Hair";
            treeNode12.SelectedImageIndex = 0;
            treeNode12.Text = "Hairs - Elf Male Hair";
            treeNode13.ImageIndex = 0;
            treeNode13.Name = "Hairs - Elf Female Hair";
            treeNode13.SelectedImageIndex = 0;
            treeNode13.Text = "Hairs - Elf Female Hair";
            treeNode14.ImageIndex = 0;
            treeNode14.Name = "Beards - Human Male Beard";
            treeNode14.SelectedImageIndex = 0;
            treeNode14.Text = "Beards - Human Male Beard";
            treeNode15.ImageIndex = 0;
            treeNode15.Name = "Beards - Dwarf Male Beard";
            treeNode15.SelectedImageIndex = 0;
            treeNode15.Text = "Beards - Dwarf Male Beard";
            treeNode16.ImageIndex = 0;
            treeNode16.Name = "Hair Colors";
            treeNode16.SelectedImageIndex = 0;
            treeNode16.Text = "Hair Colors";
            treeNode17.ImageIndex = 0;
            treeNode17.Name = "Skin Colors";
            treeNode17.SelectedImageIndex = 0;
            treeNode17.Text = "Skin Colors";
            treeNode18.ImageIndex = 0;
            treeNode18.Name = "Eye Colors";
            treeNode18.SelectedImageIndex = 0;
            treeNode18.Text = "Eye Colors";
            treeNode19.ImageIndex = 0;
            treeNode19.Name = "Eye Makeup Colors";
            treeNode19.SelectedImageIndex = 0;
            treeNode19.Text = "Eye Makeup Colors";
            treeNode20.ImageIndex = 0;
            treeNode20.Name = "Blush Makeup Colors";
            treeNode20.SelectedImageIndex = 0;
            treeNode20.Text = "Blush Makeup Colors";
            treeNode21.ImageIndex = 0;
            treeNode21.Name = "Lip Makeup Colors";
            treeNode21.SelectedImageIndex = 0;
            treeNode21.Text = "Lip Makeup Colors";
            treeNode22.ImageIndex = 0;
            treeNode22.Name = "Brow Stubble Colors";
            treeNode22.SelectedImageIndex = 0;
            treeNode22.Text = "Brow Stubble Colors";
            treeNode23.ImageIndex = 0;
            treeNode23.Name = "Crew Cut Colors";
            treeNode23.SelectedImageIndex = 0;
            treeNode23.Text = "Crew Cut Colors";
            treeNode24.ImageIndex = 0;
            treeNode24.Name = "Tattoo Colors";
            treeNode24.SelectedImageIndex = 0;
            treeNode24.Text = "Tattoo Colors";
            treeNode25.ImageIndex = 0;
            treeNode25.Name = "Tattoos";
            treeNode25.SelectedImageIndex = 0;
            treeNode25.Text = "Tattoos";
            treeNode26.ImageIndex = 0;
            treeNode26.Name = "Skins";
            treeNode26.SelectedImageIndex = 0;
            treeNode26.Text = "Skins";
            this.treeView_References.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14,
            treeNode15,
            treeNode16,
            treeNode17,
            treeNode18,
            treeNode19,
            treeNode20,
            treeNode21,
            treeNode22,
            treeNode23,
            treeNode24,
            treeNode25,
            treeNode26});
            this.treeView_References.SelectedImageIndex = 0;
            this.treeView_References.Size = new System.Drawing.Size(750, 375);
            this.treeView_References.TabIndex = 9;
            // 
            // contextMenuStrip_References
            // 
            this.contextMenuStrip_References.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expandToolStripMenuItem,
            this.toolStripMenuItem_ExpandAll,
            this.collapseSelectedToolStripMenuItem,
            this.toolStripMenuItem_CollapseAll});
            this.contextMenuStrip_References.Name = "contextMenuStrip1";
            this.contextMenuStrip_References.Size = new System.Drawing.Size(167, 92);
            // 
            // expandToolStripMenuItem
            // 
            this.expandToolStripMenuItem.Name = "expandToolStripMenuItem";
            this.expandToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.expandToolStripMenuItem.Text = "Expand Selected";
            this.expandToolStripMenuItem.Click += new System.EventHandler(this.expandToolStripMenuItem_Click);
            // 
            // toolStripMenuItem_ExpandAll
            // 
            this.toolStripMenuItem_ExpandAll.Name = "toolStripMenuItem_ExpandAll";
            this.toolStripMenuItem_ExpandAll.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuItem_ExpandAll.Text = "Expand All";
            this.toolStripMenuItem_ExpandAll.Click += new System.EventHandler(this.toolStripMenuItem_ExpandAll_Click);
            // 
            // collapseSelectedToolStripMenuItem
            // 
            this.collapseSelectedToolStripMenuItem.Name = "collapseSelectedToolStripMenuItem";
            this.collapseSelectedToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.collapseSelectedToolStripMenuItem.Text = "Collapse Selected";
            this.collapseSelectedToolStripMenuItem.Click += new System.EventHandler(this.collapseSelectedToolStripMenuItem_Click);
            // 
            // toolStripMenuItem_CollapseAll
            // 
            this.toolStripMenuItem_CollapseAll.Name = "toolStripMenuItem_CollapseAll";
            this.toolStripMenuItem_CollapseAll.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuItem_CollapseAll.Text = "Collapse All";
            this.toolStripMenuItem_CollapseAll.Click += new System.EventHandler(this.toolStripMenuItem_CollapseAll_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.button_RemoveBadRefs);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(3, 379);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(755, 84);
            this.panel3.TabIndex = 8;
            // 
            // button_RemoveBadRefs
            // 
            this.button_RemoveBadRefs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_RemoveBadRefs.Enabled = false;
            this.button_RemoveBadRefs.Image = ((System.Drawing.Image)(resources.GetObject("button_RemoveBadRefs.Image")));
            this.button_RemoveBadRefs.Location = new System.Drawing.Point(181, 38);
            this.button_RemoveBadRefs.Name = "button_RemoveBadRefs";
            this.button_RemoveBadRefs.Size = new System.Drawing.Size(393, 29);
            this.button_RemoveBadRefs.TabIndex = 2;
            this.button_RemoveBadRefs.Text = "Remove Bad References from chargenmorphcfg.xml file";
            this.button_RemoveBadRefs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_RemoveBadRefs.UseVisualStyleBackColor = true;
            this.button_RemoveBadRefs.Click += new System.EventHandler(this.button_RemoveBadRefs_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(5, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(745, 42);
            this.label5.TabIndex = 1;
            this.label5.Text = resources.GetString("label5.Text");
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.treeView_FinalStruct);
            this.tabPage3.Controls.Add(this.panel4);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(761, 466);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Final XML Structure";
            this.tabPage3.ToolTipText = "This panel shows a breakdown of the elements contained in the final xml file.";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // treeView_FinalStruct
            // 
            this.treeView_FinalStruct.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView_FinalStruct.ContextMenuStrip = this.contextMenuStrip_XMLPrev;
            this.treeView_FinalStruct.ImageIndex = 0;
            this.treeView_FinalStruct.ImageList = this.imageList1;
            this.treeView_FinalStruct.Location = new System.Drawing.Point(3, 6);
            this.treeView_FinalStruct.Name = "treeView_FinalStruct";
            treeNode27.ImageIndex = 0;
            treeNode27.Name = "Heads - Human Male Head";
            treeNode27.SelectedImageIndex = 0;
            treeNode27.Text = "Heads - Human Male Head";
            treeNode28.ImageIndex = 0;
            treeNode28.Name = "Heads - Human Female Head";
            treeNode28.SelectedImageIndex = 0;
            treeNode28.Text = "Heads - Human Female Head";
            treeNode29.ImageIndex = 0;
            treeNode29.Name = "Heads - Dwarf Male Head";
            treeNode29.SelectedImageIndex = 0;
            treeNode29.Text = "Heads - Dwarf Male Head";
            treeNode30.ImageIndex = 0;
            treeNode30.Name = "Heads - Dwarf Female Head";
            treeNode30.SelectedImageIndex = 0;
            treeNode30.Text = "Heads - Dwarf Female Head";
            treeNode31.ImageIndex = 0;
            treeNode31.Name = "Heads - Elf Male Head";
            treeNode31.SelectedImageIndex = 0;
            treeNode31.Text = "Heads - Elf Male Head";
            treeNode32.ImageIndex = 0;
            treeNode32.Name = "Heads - Elf Female Head";
            treeNode32.SelectedImageIndex = 0;
            treeNode32.Text = "Heads - Elf Female Head";
            treeNode33.ImageIndex = 0;
            treeNode33.Name = "Hairs - Human Male Hair";
            treeNode33.SelectedImageIndex = 0;
            treeNode33.Text = "Hairs - Human Male Hair";
            treeNode34.ImageIndex = 0;
            treeNode34.Name = "Hairs - Human Female Hair";
            treeNode34.SelectedImageIndex = 0;
            treeNode34.Text = "Hairs - Human Female Hair";
            treeNode35.ImageIndex = 0;
            treeNode35.Name = "Hairs - Dwarf Male Hair";
            treeNode35.SelectedImageIndex = 0;
            treeNode35.Text = "Hairs - Dwarf Male Hair";
            treeNode36.ImageIndex = 0;
            treeNode36.Name = "Hairs - Dwarf Female Hair";
            treeNode36.SelectedImageIndex = 0;
            treeNode36.Text = "Hairs - Dwarf Female Hair";
            treeNode37.ImageIndex = 0;
            treeNode37.Name = "Hairs - Elf Male Hair";
            treeNode37.SelectedImageIndex = 0;
            treeNode37.Text = "Hairs - Elf Male Hair";
            treeNode38.ImageIndex = 0;
            treeNode38.Name = "Hairs - Elf Female Hair";
            treeNode38.SelectedImageIndex = 0;
            treeNode38.Text = "Hairs - Elf Female Hair";
            treeNode39.ImageIndex = 0;
            treeNode39.Name = "Beards - Human Male Beard";
            treeNode39.SelectedImageIndex = 0;
            treeNode39.Text = "Beards - Human Male Beard";
            treeNode40.ImageIndex = 0;
            treeNode40.Name = "Beards - Dwarf Male Beard";
            treeNode40.SelectedImageIndex = 0;
            treeNode40.Text = "Beards - Dwarf Male Beard";
            treeNode41.ImageIndex = 0;
            treeNode41.Name = "Hair Colors";
            treeNode41.SelectedImageIndex = 0;
            treeNode41.Text = "Hair Colors";
            treeNode42.ImageIndex = 0;
            treeNode42.Name = "Skin Colors";
            treeNode42.SelectedImageIndex = 0;
            treeNode42.Text = "Skin Colors";
            treeNode43.ImageIndex = 0;
            treeNode43.Name = "Eye Colors";
            treeNode43.SelectedImageIndex = 0;
            treeNode43.Text = "Eye Colors";
            treeNode44.ImageIndex = 0;
            treeNode44.Name = "Eye Makeup Colors";
            treeNode44.SelectedImageIndex = 0;
            treeNode44.Text = "Eye Makeup Colors";
            treeNode45.ImageIndex = 0;
            treeNode45.Name = "Blush Makeup Colors";
            treeNode45.SelectedImageIndex = 0;
            treeNode45.Text = "Blush Makeup Colors";
            treeNode46.ImageIndex = 0;
            treeNode46.Name = "Lip Makeup Colors";
            treeNode46.SelectedImageIndex = 0;
            treeNode46.Text = "Lip Makeup Colors";
            treeNode47.ImageIndex = 0;
            treeNode47.Name = "Brow Stubble Colors";
            treeNode47.SelectedImageIndex = 0;
            treeNode47.Text = "Brow Stubble Colors";
            treeNode48.ImageIndex = 0;
            treeNode48.Name = "Crew Cut Colors";
            treeNode48.SelectedImageIndex = 0;
            treeNode48.Text = "Crew Cut Colors";
            treeNode49.ImageIndex = 0;
            treeNode49.Name = "Tattoo Colors";
            treeNode49.SelectedImageIndex = 0;
            treeNode49.Text = "Tattoo Colors";
            treeNode50.ImageIndex = 0;
            treeNode50.Name = "Tattoos";
            treeNode50.SelectedImageIndex = 0;
            treeNode50.Text = "Tattoos";
            treeNode51.ImageIndex = 0;
            treeNode51.Name = "Skins";
            treeNode51.SelectedImageIndex = 0;
            treeNode51.Text = "Skins";
            this.treeView_FinalStruct.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode27,
            treeNode28,
            treeNode29,
            treeNode30,
            treeNode31,
            treeNode32,
            treeNode33,
            treeNode34,
            treeNode35,
            treeNode36,
            treeNode37,
            treeNode38,
            treeNode39,
            treeNode40,
            treeNode41,
            treeNode42,
            treeNode43,
            treeNode44,
            treeNode45,
            treeNode46,
            treeNode47,
            treeNode48,
            treeNode49,
            treeNode50,
            treeNode51});
            this.treeView_FinalStruct.SelectedImageIndex = 0;
            this.treeView_FinalStruct.Size = new System.Drawing.Size(750, 375);
            this.treeView_FinalStruct.TabIndex = 10;
            // 
            // contextMenuStrip_XMLPrev
            // 
            this.contextMenuStrip_XMLPrev.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exToolStripMenuItem,
            this.toolStripMenuItem1,
            this.collapseSelectedToolStripMenuItem1,
            this.toolStripMenuItem2});
            this.contextMenuStrip_XMLPrev.Name = "contextMenuStrip1";
            this.contextMenuStrip_XMLPrev.Size = new System.Drawing.Size(167, 92);
            // 
            // exToolStripMenuItem
            // 
            this.exToolStripMenuItem.Name = "exToolStripMenuItem";
            this.exToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.exToolStripMenuItem.Text = "Expand Selected";
            this.exToolStripMenuItem.Click += new System.EventHandler(this.exToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuItem1.Text = "Expand All";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // collapseSelectedToolStripMenuItem1
            // 
            this.collapseSelectedToolStripMenuItem1.Name = "collapseSelectedToolStripMenuItem1";
            this.collapseSelectedToolStripMenuItem1.Size = new System.Drawing.Size(166, 22);
            this.collapseSelectedToolStripMenuItem1.Text = "Collapse Selected";
            this.collapseSelectedToolStripMenuItem1.Click += new System.EventHandler(this.collapseSelectedToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuItem2.Text = "Collapse All";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label6);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(3, 379);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(755, 84);
            this.panel4.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(5, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(745, 35);
            this.label6.TabIndex = 1;
            this.label6.Text = "This shows a breakdown of the various resources defined in the xml file. Elements are presented in the same order as in the xml file.\r\n";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.pictureBox1);
            this.tabPage4.Controls.Add(this.groupBox3);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(761, 466);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "About";
            this.tabPage4.ToolTipText = "About the program &&& Project Page links";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::DA_CharGenMorphCompiler.Properties.Resources.DAO_morrigan_c;
            this.pictureBox1.Location = new System.Drawing.Point(285, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(298, 434);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.linkLabel3);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.linkLabel2);
            this.groupBox3.Controls.Add(this.label_Version);
            this.groupBox3.Controls.Add(this.linkLabel1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(276, 460);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(55, 50);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(50, 13);
            this.linkLabel3.TabIndex = 5;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "SelviTo";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(264, 50);
            this.label4.TabIndex = 4;
            this.label4.Text = "If you like this application then please promote it and encourage players and modders alike to support its usage.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Coded by";
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(6, 96);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(128, 13);
            this.linkLabel2.TabIndex = 2;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "BW Social Network Page";
            this.toolTip1.SetToolTip(this.linkLabel2, "Visit the CharGenMorph Compiler BW Social Network Project page");
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // label_Version
            // 
            this.label_Version.AutoSize = true;
            this.label_Version.Location = new System.Drawing.Point(6, 16);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new System.Drawing.Size(182, 13);
            this.label_Version.TabIndex = 1;
            this.label_Version.Text = "Dragon Age CharGenMorph Compiler";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(6, 74);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(80, 13);
            this.linkLabel1.TabIndex = 0;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "DANexus Page";
            this.toolTip1.SetToolTip(this.linkLabel1, "Visit the CharGenMorph Compiler DANexus page");
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Location = new System.Drawing.Point(0, 470);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(769, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(42, 17);
            this.toolStripStatusLabel1.Text = "Status:";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(769, 492);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.Name = "FrmMain";
            this.Text = "Dragon Age CharGenMorph Compiler";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage_Refs.ResumeLayout(false);
            this.contextMenuStrip_References.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.contextMenuStrip_XMLPrev.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView treeView_DetectedXmls;
        private System.Windows.Forms.CheckBox checkBox_BackupXmls;
        private System.Windows.Forms.Button button_CompileConflicting;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label_TotalXmls;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_GenerateDefaultXML;
        private System.Windows.Forms.CheckBox check_PreviewXMLStruct;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.TabPage tabPage_Refs;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TreeView treeView_References;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_References;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ExpandAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CollapseAll;
        private System.Windows.Forms.Button button_RemoveBadRefs;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TreeView treeView_FinalStruct;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_XMLPrev;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem expandToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem collapseSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem collapseSelectedToolStripMenuItem1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkBox_Log;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private PropertyGridEx.PropertyGridEx propertyGridEx1;
        private System.Windows.Forms.ImageList imageList1;
    }
}
