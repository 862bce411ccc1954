namespace ValviVik.ATR.Controls
{
    partial class TouchKeyboardControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TouchKeyboardControl));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.ddbLanguage = new DevExpress.XtraEditors.DropDownButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.special1 = new DevExpress.XtraEditors.SimpleButton();
            this.special2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.symButton = new DevExpress.XtraEditors.CheckButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.zeroButton = new DevExpress.XtraEditors.SimpleButton();
            this.nineButton = new DevExpress.XtraEditors.SimpleButton();
            this.eightButton = new DevExpress.XtraEditors.SimpleButton();
            this.sevenButton = new DevExpress.XtraEditors.SimpleButton();
            this.sixButton = new DevExpress.XtraEditors.SimpleButton();
            this.fiveButton = new DevExpress.XtraEditors.SimpleButton();
            this.fourButton = new DevExpress.XtraEditors.SimpleButton();
            this.threeButton = new DevExpress.XtraEditors.SimpleButton();
            this.twoButton = new DevExpress.XtraEditors.SimpleButton();
            this.oneButton = new DevExpress.XtraEditors.SimpleButton();
            this.shiftButton = new DevExpress.XtraEditors.CheckButton();
            this.capsButton = new DevExpress.XtraEditors.CheckButton();
            this.clearButton = new DevExpress.XtraEditors.SimpleButton();
            this.exitButton = new DevExpress.XtraEditors.SimpleButton();
            this.backButton = new DevExpress.XtraEditors.SimpleButton();
            this.delButton = new DevExpress.XtraEditors.SimpleButton();
            this.enterButton = new DevExpress.XtraEditors.SimpleButton();
            this.spaceButton = new DevExpress.XtraEditors.SimpleButton();
            this.slashButton = new DevExpress.XtraEditors.SimpleButton();
            this.quoteButton = new DevExpress.XtraEditors.SimpleButton();
            this.commaPeriodButton = new DevExpress.XtraEditors.SimpleButton();
            this.colonButton = new DevExpress.XtraEditors.SimpleButton();
            this.zButton = new DevExpress.XtraEditors.SimpleButton();
            this.yButton = new DevExpress.XtraEditors.SimpleButton();
            this.xButton = new DevExpress.XtraEditors.SimpleButton();
            this.wButton = new DevExpress.XtraEditors.SimpleButton();
            this.vButton = new DevExpress.XtraEditors.SimpleButton();
            this.uButton = new DevExpress.XtraEditors.SimpleButton();
            this.tButton = new DevExpress.XtraEditors.SimpleButton();
            this.sButton = new DevExpress.XtraEditors.SimpleButton();
            this.rButton = new DevExpress.XtraEditors.SimpleButton();
            this.qButton = new DevExpress.XtraEditors.SimpleButton();
            this.pButton = new DevExpress.XtraEditors.SimpleButton();
            this.oButton = new DevExpress.XtraEditors.SimpleButton();
            this.nButton = new DevExpress.XtraEditors.SimpleButton();
            this.mButton = new DevExpress.XtraEditors.SimpleButton();
            this.lButton = new DevExpress.XtraEditors.SimpleButton();
            this.kButton = new DevExpress.XtraEditors.SimpleButton();
            this.jButton = new DevExpress.XtraEditors.SimpleButton();
            this.iButton = new DevExpress.XtraEditors.SimpleButton();
            this.hButton = new DevExpress.XtraEditors.SimpleButton();
            this.gButton = new DevExpress.XtraEditors.SimpleButton();
            this.fButton = new DevExpress.XtraEditors.SimpleButton();
            this.dButton = new DevExpress.XtraEditors.SimpleButton();
            this.cButton = new DevExpress.XtraEditors.SimpleButton();
            this.bButton = new DevExpress.XtraEditors.SimpleButton();
            this.aButton = new DevExpress.XtraEditors.SimpleButton();
            this.eButton = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem33 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutSpecial3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutSpecial2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutSpecial1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutSpecial4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem35 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem36 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutENTER = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceLanguage = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutLanguageSelection = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem38 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem41 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem39 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem37 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem50 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem49 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem48 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem47 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem46 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem45 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem44 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem43 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem42 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem40 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem51 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem52 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutSYMButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.TouchKeyboardControllayoutControl2ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutSpecial3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutSpecial2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutSpecial1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutSpecial4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutENTER)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutLanguageSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem49)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem48)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem47)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem46)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem43)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem51)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem52)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutSYMButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TouchKeyboardControllayoutControl2ConvertedLayout)).BeginInit();
            this.TouchKeyboardControllayoutControl2ConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.ddbLanguage);
            this.layoutControl1.Controls.Add(this.simpleButton4);
            this.layoutControl1.Controls.Add(this.special1);
            this.layoutControl1.Controls.Add(this.special2);
            this.layoutControl1.Controls.Add(this.simpleButton3);
            this.layoutControl1.Controls.Add(this.symButton);
            this.layoutControl1.Controls.Add(this.simpleButton2);
            this.layoutControl1.Controls.Add(this.simpleButton1);
            this.layoutControl1.Controls.Add(this.zeroButton);
            this.layoutControl1.Controls.Add(this.nineButton);
            this.layoutControl1.Controls.Add(this.eightButton);
            this.layoutControl1.Controls.Add(this.sevenButton);
            this.layoutControl1.Controls.Add(this.sixButton);
            this.layoutControl1.Controls.Add(this.fiveButton);
            this.layoutControl1.Controls.Add(this.fourButton);
            this.layoutControl1.Controls.Add(this.threeButton);
            this.layoutControl1.Controls.Add(this.twoButton);
            this.layoutControl1.Controls.Add(this.oneButton);
            this.layoutControl1.Controls.Add(this.shiftButton);
            this.layoutControl1.Controls.Add(this.capsButton);
            this.layoutControl1.Controls.Add(this.clearButton);
            this.layoutControl1.Controls.Add(this.exitButton);
            this.layoutControl1.Controls.Add(this.backButton);
            this.layoutControl1.Controls.Add(this.delButton);
            this.layoutControl1.Controls.Add(this.enterButton);
            this.layoutControl1.Controls.Add(this.spaceButton);
            this.layoutControl1.Controls.Add(this.slashButton);
            this.layoutControl1.Controls.Add(this.quoteButton);
            this.layoutControl1.Controls.Add(this.commaPeriodButton);
            this.layoutControl1.Controls.Add(this.colonButton);
            this.layoutControl1.Controls.Add(this.zButton);
            this.layoutControl1.Controls.Add(this.yButton);
            this.layoutControl1.Controls.Add(this.xButton);
            this.layoutControl1.Controls.Add(this.wButton);
            this.layoutControl1.Controls.Add(this.vButton);
            this.layoutControl1.Controls.Add(this.uButton);
            this.layoutControl1.Controls.Add(this.tButton);
            this.layoutControl1.Controls.Add(this.sButton);
            this.layoutControl1.Controls.Add(this.rButton);
            this.layoutControl1.Controls.Add(this.qButton);
            this.layoutControl1.Controls.Add(this.pButton);
            this.layoutControl1.Controls.Add(this.oButton);
            this.layoutControl1.Controls.Add(this.nButton);
            this.layoutControl1.Controls.Add(this.mButton);
            this.layoutControl1.Controls.Add(this.lButton);
            this.layoutControl1.Controls.Add(this.kButton);
            this.layoutControl1.Controls.Add(this.jButton);
            this.layoutControl1.Controls.Add(this.iButton);
            this.layoutControl1.Controls.Add(this.hButton);
            this.layoutControl1.Controls.Add(this.gButton);
            this.layoutControl1.Controls.Add(this.fButton);
            this.layoutControl1.Controls.Add(this.dButton);
            this.layoutControl1.Controls.Add(this.cButton);
            this.layoutControl1.Controls.Add(this.bButton);
            this.layoutControl1.Controls.Add(this.aButton);
            this.layoutControl1.Controls.Add(this.eButton);
            this.layoutControl1.Controls.Add(this.textEdit1);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // ddbLanguage
            // 
            this.ddbLanguage.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ddbLanguage.Appearance.Font")));
            this.ddbLanguage.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.ddbLanguage, "ddbLanguage");
            this.ddbLanguage.Name = "ddbLanguage";
            this.ddbLanguage.StyleController = this.layoutControl1;
            this.ddbLanguage.Click += new System.EventHandler(this.ddbLanguage_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButton4.Appearance.Font")));
            this.simpleButton4.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.simpleButton4, "simpleButton4");
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.StyleController = this.layoutControl1;
            this.simpleButton4.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // special1
            // 
            this.special1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("special1.Appearance.Font")));
            this.special1.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.special1, "special1");
            this.special1.Name = "special1";
            this.special1.StyleController = this.layoutControl1;
            this.special1.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // special2
            // 
            this.special2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("special2.Appearance.Font")));
            this.special2.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.special2, "special2");
            this.special2.Name = "special2";
            this.special2.StyleController = this.layoutControl1;
            this.special2.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButton3.Appearance.Font")));
            this.simpleButton3.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.simpleButton3, "simpleButton3");
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.StyleController = this.layoutControl1;
            this.simpleButton3.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // symButton
            // 
            this.symButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("symButton.Appearance.Font")));
            this.symButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.symButton, "symButton");
            this.symButton.Name = "symButton";
            this.symButton.StyleController = this.layoutControl1;
            this.symButton.CheckedChanged += new System.EventHandler(this.symButton_CheckedChanged);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButton2.Appearance.Font")));
            this.simpleButton2.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.simpleButton2, "simpleButton2");
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.StyleController = this.layoutControl1;
            this.simpleButton2.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButton1.Appearance.Font")));
            this.simpleButton1.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.StyleController = this.layoutControl1;
            this.simpleButton1.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // zeroButton
            // 
            this.zeroButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("zeroButton.Appearance.Font")));
            this.zeroButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.zeroButton, "zeroButton");
            this.zeroButton.Name = "zeroButton";
            this.zeroButton.StyleController = this.layoutControl1;
            this.zeroButton.Tag = ")";
            this.zeroButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // nineButton
            // 
            this.nineButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("nineButton.Appearance.Font")));
            this.nineButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.nineButton, "nineButton");
            this.nineButton.Name = "nineButton";
            this.nineButton.StyleController = this.layoutControl1;
            this.nineButton.Tag = "(";
            this.nineButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // eightButton
            // 
            this.eightButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("eightButton.Appearance.Font")));
            this.eightButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.eightButton, "eightButton");
            this.eightButton.Name = "eightButton";
            this.eightButton.StyleController = this.layoutControl1;
            this.eightButton.Tag = "*";
            this.eightButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // sevenButton
            // 
            this.sevenButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sevenButton.Appearance.Font")));
            this.sevenButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.sevenButton, "sevenButton");
            this.sevenButton.Name = "sevenButton";
            this.sevenButton.StyleController = this.layoutControl1;
            this.sevenButton.Tag = "&&";
            this.sevenButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // sixButton
            // 
            this.sixButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sixButton.Appearance.Font")));
            this.sixButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.sixButton, "sixButton");
            this.sixButton.Name = "sixButton";
            this.sixButton.StyleController = this.layoutControl1;
            this.sixButton.Tag = "^";
            this.sixButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // fiveButton
            // 
            this.fiveButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("fiveButton.Appearance.Font")));
            this.fiveButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.fiveButton, "fiveButton");
            this.fiveButton.Name = "fiveButton";
            this.fiveButton.StyleController = this.layoutControl1;
            this.fiveButton.Tag = "%";
            this.fiveButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // fourButton
            // 
            this.fourButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("fourButton.Appearance.Font")));
            this.fourButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.fourButton, "fourButton");
            this.fourButton.Name = "fourButton";
            this.fourButton.StyleController = this.layoutControl1;
            this.fourButton.Tag = "$";
            this.fourButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // threeButton
            // 
            this.threeButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("threeButton.Appearance.Font")));
            this.threeButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.threeButton, "threeButton");
            this.threeButton.Name = "threeButton";
            this.threeButton.StyleController = this.layoutControl1;
            this.threeButton.Tag = "#";
            this.threeButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // twoButton
            // 
            this.twoButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("twoButton.Appearance.Font")));
            this.twoButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.twoButton, "twoButton");
            this.twoButton.Name = "twoButton";
            this.twoButton.StyleController = this.layoutControl1;
            this.twoButton.Tag = "@";
            this.twoButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // oneButton
            // 
            this.oneButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("oneButton.Appearance.Font")));
            this.oneButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.oneButton, "oneButton");
            this.oneButton.Name = "oneButton";
            this.oneButton.StyleController = this.layoutControl1;
            this.oneButton.Tag = "!";
            this.oneButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // shiftButton
            // 
            this.shiftButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("shiftButton.Appearance.Font")));
            this.shiftButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.shiftButton, "shiftButton");
            this.shiftButton.Name = "shiftButton";
            this.shiftButton.StyleController = this.layoutControl1;
            this.shiftButton.CheckedChanged += new System.EventHandler(this.shiftButton_CheckedChanged);
            // 
            // capsButton
            // 
            this.capsButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("capsButton.Appearance.Font")));
            this.capsButton.Appearance.Options.UseFont = true;
            this.capsButton.Checked = true;
            resources.ApplyResources(this.capsButton, "capsButton");
            this.capsButton.Name = "capsButton";
            this.capsButton.StyleController = this.layoutControl1;
            this.capsButton.CheckedChanged += new System.EventHandler(this.capsButton_CheckedChanged);
            // 
            // clearButton
            // 
            this.clearButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("clearButton.Appearance.Font")));
            this.clearButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.clearButton, "clearButton");
            this.clearButton.Name = "clearButton";
            this.clearButton.StyleController = this.layoutControl1;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("exitButton.Appearance.Font")));
            this.exitButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.exitButton, "exitButton");
            this.exitButton.Name = "exitButton";
            this.exitButton.StyleController = this.layoutControl1;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // backButton
            // 
            this.backButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("backButton.Appearance.Font")));
            this.backButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.Name = "backButton";
            this.backButton.StyleController = this.layoutControl1;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // delButton
            // 
            this.delButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("delButton.Appearance.Font")));
            this.delButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.delButton, "delButton");
            this.delButton.Name = "delButton";
            this.delButton.StyleController = this.layoutControl1;
            this.delButton.Click += new System.EventHandler(this.delButton_Click);
            // 
            // enterButton
            // 
            this.enterButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("enterButton.Appearance.Font")));
            this.enterButton.Appearance.Options.UseFont = true;
            this.enterButton.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.enterButton, "enterButton");
            this.enterButton.Name = "enterButton";
            this.enterButton.StyleController = this.layoutControl1;
            this.enterButton.Click += new System.EventHandler(this.enterButton_Click);
            // 
            // spaceButton
            // 
            this.spaceButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("spaceButton.Appearance.Font")));
            this.spaceButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.spaceButton, "spaceButton");
            this.spaceButton.Name = "spaceButton";
            this.spaceButton.StyleController = this.layoutControl1;
            this.spaceButton.Click += new System.EventHandler(this.spaceButton_Click);
            // 
            // slashButton
            // 
            this.slashButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("slashButton.Appearance.Font")));
            this.slashButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.slashButton, "slashButton");
            this.slashButton.Name = "slashButton";
            this.slashButton.StyleController = this.layoutControl1;
            this.slashButton.Tag = "?";
            this.slashButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // quoteButton
            // 
            this.quoteButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("quoteButton.Appearance.Font")));
            this.quoteButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.quoteButton, "quoteButton");
            this.quoteButton.Name = "quoteButton";
            this.quoteButton.StyleController = this.layoutControl1;
            this.quoteButton.Tag = "/";
            this.quoteButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // commaPeriodButton
            // 
            this.commaPeriodButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("commaPeriodButton.Appearance.Font")));
            this.commaPeriodButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.commaPeriodButton, "commaPeriodButton");
            this.commaPeriodButton.Name = "commaPeriodButton";
            this.commaPeriodButton.StyleController = this.layoutControl1;
            this.commaPeriodButton.Tag = ".";
            this.commaPeriodButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // colonButton
            // 
            this.colonButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("colonButton.Appearance.Font")));
            this.colonButton.Appearance.Options.UseFont = true;
            this.colonButton.Appearance.Options.UseTextOptions = true;
            this.colonButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.colonButton, "colonButton");
            this.colonButton.Name = "colonButton";
            this.colonButton.StyleController = this.layoutControl1;
            this.colonButton.Tag = "Ò";
            this.colonButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // zButton
            // 
            this.zButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("zButton.Appearance.Font")));
            this.zButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.zButton, "zButton");
            this.zButton.Name = "zButton";
            this.zButton.StyleController = this.layoutControl1;
            this.zButton.Tag = "Ã";
            this.zButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // yButton
            // 
            this.yButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("yButton.Appearance.Font")));
            this.yButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.yButton, "yButton");
            this.yButton.Name = "yButton";
            this.yButton.StyleController = this.layoutControl1;
            this.yButton.Tag = "Ù";
            this.yButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // xButton
            // 
            this.xButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("xButton.Appearance.Font")));
            this.xButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.xButton, "xButton");
            this.xButton.Name = "xButton";
            this.xButton.StyleController = this.layoutControl1;
            this.xButton.Tag = "Æ";
            this.xButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // wButton
            // 
            this.wButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("wButton.Appearance.Font")));
            this.wButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.wButton, "wButton");
            this.wButton.Name = "wButton";
            this.wButton.StyleController = this.layoutControl1;
            this.wButton.Tag = "Á";
            this.wButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // vButton
            // 
            this.vButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("vButton.Appearance.Font")));
            this.vButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.vButton, "vButton");
            this.vButton.Name = "vButton";
            this.vButton.StyleController = this.layoutControl1;
            this.vButton.Tag = "Ć";
            this.vButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // uButton
            // 
            this.uButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("uButton.Appearance.Font")));
            this.uButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.uButton, "uButton");
            this.uButton.Name = "uButton";
            this.uButton.StyleController = this.layoutControl1;
            this.uButton.Tag = "Ú";
            this.uButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // tButton
            // 
            this.tButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("tButton.Appearance.Font")));
            this.tButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.tButton, "tButton");
            this.tButton.Name = "tButton";
            this.tButton.StyleController = this.layoutControl1;
            this.tButton.Tag = "Ỳ";
            this.tButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // sButton
            // 
            this.sButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sButton.Appearance.Font")));
            this.sButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.sButton, "sButton");
            this.sButton.Name = "sButton";
            this.sButton.StyleController = this.layoutControl1;
            this.sButton.Tag = "È";
            this.sButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // rButton
            // 
            this.rButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("rButton.Appearance.Font")));
            this.rButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.rButton, "rButton");
            this.rButton.Name = "rButton";
            this.rButton.StyleController = this.layoutControl1;
            this.rButton.Tag = "Ê";
            this.rButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // qButton
            // 
            this.qButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("qButton.Appearance.Font")));
            this.qButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.qButton, "qButton");
            this.qButton.Name = "qButton";
            this.qButton.StyleController = this.layoutControl1;
            this.qButton.Tag = "À";
            this.qButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // pButton
            // 
            this.pButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pButton.Appearance.Font")));
            this.pButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.pButton, "pButton");
            this.pButton.Name = "pButton";
            this.pButton.StyleController = this.layoutControl1;
            this.pButton.Tag = "Ó";
            this.pButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // oButton
            // 
            this.oButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("oButton.Appearance.Font")));
            this.oButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.oButton, "oButton");
            this.oButton.Name = "oButton";
            this.oButton.StyleController = this.layoutControl1;
            this.oButton.Tag = "Ô";
            this.oButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // nButton
            // 
            this.nButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("nButton.Appearance.Font")));
            this.nButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.nButton, "nButton");
            this.nButton.Name = "nButton";
            this.nButton.StyleController = this.layoutControl1;
            this.nButton.Tag = "Ñ";
            this.nButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // mButton
            // 
            this.mButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("mButton.Appearance.Font")));
            this.mButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.mButton, "mButton");
            this.mButton.Name = "mButton";
            this.mButton.StyleController = this.layoutControl1;
            this.mButton.Tag = "§";
            this.mButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // lButton
            // 
            this.lButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lButton.Appearance.Font")));
            this.lButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lButton, "lButton");
            this.lButton.Name = "lButton";
            this.lButton.StyleController = this.layoutControl1;
            this.lButton.Tag = "Õ";
            this.lButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // kButton
            // 
            this.kButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("kButton.Appearance.Font")));
            this.kButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.kButton, "kButton");
            this.kButton.Name = "kButton";
            this.kButton.StyleController = this.layoutControl1;
            this.kButton.Tag = "Î";
            this.kButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // jButton
            // 
            this.jButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("jButton.Appearance.Font")));
            this.jButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.jButton, "jButton");
            this.jButton.Name = "jButton";
            this.jButton.StyleController = this.layoutControl1;
            this.jButton.Tag = "Û";
            this.jButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // iButton
            // 
            this.iButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("iButton.Appearance.Font")));
            this.iButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.iButton, "iButton");
            this.iButton.Name = "iButton";
            this.iButton.StyleController = this.layoutControl1;
            this.iButton.Tag = "Í";
            this.iButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // hButton
            // 
            this.hButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hButton.Appearance.Font")));
            this.hButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.hButton, "hButton");
            this.hButton.Name = "hButton";
            this.hButton.StyleController = this.layoutControl1;
            this.hButton.Tag = "Ũ";
            this.hButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // gButton
            // 
            this.gButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("gButton.Appearance.Font")));
            this.gButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.gButton, "gButton");
            this.gButton.Name = "gButton";
            this.gButton.StyleController = this.layoutControl1;
            this.gButton.Tag = "Ý";
            this.gButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // fButton
            // 
            this.fButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("fButton.Appearance.Font")));
            this.fButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.fButton, "fButton");
            this.fButton.Name = "fButton";
            this.fButton.StyleController = this.layoutControl1;
            this.fButton.Tag = "Ÿ";
            this.fButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // dButton
            // 
            this.dButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("dButton.Appearance.Font")));
            this.dButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.dButton, "dButton");
            this.dButton.Name = "dButton";
            this.dButton.StyleController = this.layoutControl1;
            this.dButton.Tag = "Ë";
            this.dButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // cButton
            // 
            this.cButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cButton.Appearance.Font")));
            this.cButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.cButton, "cButton");
            this.cButton.Name = "cButton";
            this.cButton.StyleController = this.layoutControl1;
            this.cButton.Tag = "Ç";
            this.cButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // bButton
            // 
            this.bButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("bButton.Appearance.Font")));
            this.bButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.bButton, "bButton");
            this.bButton.Name = "bButton";
            this.bButton.StyleController = this.layoutControl1;
            this.bButton.Tag = "Œ";
            this.bButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // aButton
            // 
            this.aButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("aButton.Appearance.Font")));
            this.aButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.aButton, "aButton");
            this.aButton.Name = "aButton";
            this.aButton.StyleController = this.layoutControl1;
            this.aButton.Tag = "Â";
            this.aButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // eButton
            // 
            this.eButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("eButton.Appearance.Font")));
            this.eButton.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.eButton, "eButton");
            this.eButton.Name = "eButton";
            this.eButton.StyleController = this.layoutControl1;
            this.eButton.Tag = "É";
            this.eButton.Click += new System.EventHandler(this.LetterButton_Click);
            // 
            // textEdit1
            // 
            resources.ApplyResources(this.textEdit1, "textEdit1");
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEdit1.Properties.Appearance.Font")));
            this.textEdit1.Properties.Appearance.Options.UseFont = true;
            this.textEdit1.StyleController = this.layoutControl1;
            this.textEdit1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEdit1_KeyPress);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlGroup2,
            this.layoutControlGroup3,
            this.layoutControlGroup5,
            this.layoutControlGroup6,
            this.layoutControlGroup7});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(823, 448);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("layoutControlItem1.AppearanceItemCaption.Font")));
            this.layoutControlItem1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem1.Control = this.textEdit1;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(823, 60);
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(82, 23);
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem21,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.layoutControlItem29,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.layoutControlGroup4,
            this.layoutControlItem33,
            this.layoutControlItem6,
            this.layoutSpecial3,
            this.layoutSpecial2,
            this.layoutSpecial1,
            this.layoutSpecial4});
            this.layoutControlGroup2.Location = new System.Drawing.Point(80, 194);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(630, 254);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.aButton;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(10, 0);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem3.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.sButton;
            resources.ApplyResources(this.layoutControlItem21, "layoutControlItem21");
            this.layoutControlItem21.Location = new System.Drawing.Point(71, 0);
            this.layoutControlItem21.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem21.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem21.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem21.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.fButton;
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Location = new System.Drawing.Point(193, 0);
            this.layoutControlItem8.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem8.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem8.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.gButton;
            resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
            this.layoutControlItem9.Location = new System.Drawing.Point(254, 0);
            this.layoutControlItem9.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem9.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem9.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.hButton;
            resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
            this.layoutControlItem10.Location = new System.Drawing.Point(315, 0);
            this.layoutControlItem10.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem10.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem10.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.jButton;
            resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
            this.layoutControlItem12.Location = new System.Drawing.Point(376, 0);
            this.layoutControlItem12.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem12.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem12.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.kButton;
            resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
            this.layoutControlItem13.Location = new System.Drawing.Point(437, 0);
            this.layoutControlItem13.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem13.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem13.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.lButton;
            resources.ApplyResources(this.layoutControlItem14, "layoutControlItem14");
            this.layoutControlItem14.Location = new System.Drawing.Point(498, 0);
            this.layoutControlItem14.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem14.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem14.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.colonButton;
            resources.ApplyResources(this.layoutControlItem29, "layoutControlItem29");
            this.layoutControlItem29.Location = new System.Drawing.Point(559, 0);
            this.layoutControlItem29.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem29.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem29.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem29.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem29.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem29.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(10, 66);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(620, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(10, 66);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup4
            // 
            resources.ApplyResources(this.layoutControlGroup4, "layoutControlGroup4");
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem28,
            this.layoutControlItem26,
            this.layoutControlItem5,
            this.layoutControlItem24,
            this.layoutControlItem4,
            this.emptySpaceItem3,
            this.layoutControlItem30,
            this.layoutControlItem31,
            this.layoutControlItem32,
            this.layoutControlItem15,
            this.layoutControlItem16});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 66);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(630, 66);
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.zButton;
            resources.ApplyResources(this.layoutControlItem28, "layoutControlItem28");
            this.layoutControlItem28.Location = new System.Drawing.Point(20, 0);
            this.layoutControlItem28.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem28.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem28.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem28.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem28.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem28.TextVisible = false;
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.xButton;
            resources.ApplyResources(this.layoutControlItem26, "layoutControlItem26");
            this.layoutControlItem26.Location = new System.Drawing.Point(81, 0);
            this.layoutControlItem26.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem26.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem26.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem26.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem26.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.cButton;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(142, 0);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem5.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.vButton;
            resources.ApplyResources(this.layoutControlItem24, "layoutControlItem24");
            this.layoutControlItem24.Location = new System.Drawing.Point(203, 0);
            this.layoutControlItem24.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem24.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem24.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem24.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.bButton;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(264, 0);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem4.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem3, "emptySpaceItem3");
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(20, 66);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.commaPeriodButton;
            resources.ApplyResources(this.layoutControlItem30, "layoutControlItem30");
            this.layoutControlItem30.Location = new System.Drawing.Point(447, 0);
            this.layoutControlItem30.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem30.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem30.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem30.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem30.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem30.TextVisible = false;
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.quoteButton;
            resources.ApplyResources(this.layoutControlItem31, "layoutControlItem31");
            this.layoutControlItem31.Location = new System.Drawing.Point(508, 0);
            this.layoutControlItem31.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem31.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem31.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem31.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem31.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem31.TextVisible = false;
            // 
            // layoutControlItem32
            // 
            this.layoutControlItem32.Control = this.slashButton;
            resources.ApplyResources(this.layoutControlItem32, "layoutControlItem32");
            this.layoutControlItem32.Location = new System.Drawing.Point(569, 0);
            this.layoutControlItem32.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem32.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem32.Name = "layoutControlItem32";
            this.layoutControlItem32.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem32.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem32.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem32.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem32.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.mButton;
            resources.ApplyResources(this.layoutControlItem15, "layoutControlItem15");
            this.layoutControlItem15.Location = new System.Drawing.Point(386, 0);
            this.layoutControlItem15.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem15.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem15.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem15.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.nButton;
            resources.ApplyResources(this.layoutControlItem16, "layoutControlItem16");
            this.layoutControlItem16.Location = new System.Drawing.Point(325, 0);
            this.layoutControlItem16.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem16.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem16.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem16.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            // 
            // layoutControlItem33
            // 
            this.layoutControlItem33.Control = this.spaceButton;
            resources.ApplyResources(this.layoutControlItem33, "layoutControlItem33");
            this.layoutControlItem33.Location = new System.Drawing.Point(0, 132);
            this.layoutControlItem33.MaxSize = new System.Drawing.Size(384, 119);
            this.layoutControlItem33.MinSize = new System.Drawing.Size(384, 119);
            this.layoutControlItem33.Name = "layoutControlItem33";
            this.layoutControlItem33.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem33.Size = new System.Drawing.Size(384, 122);
            this.layoutControlItem33.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem33.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem33.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.dButton;
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(132, 0);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem6.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutSpecial3
            // 
            this.layoutSpecial3.Control = this.simpleButton3;
            resources.ApplyResources(this.layoutSpecial3, "layoutSpecial3");
            this.layoutSpecial3.Location = new System.Drawing.Point(506, 132);
            this.layoutSpecial3.Name = "layoutSpecial3";
            this.layoutSpecial3.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 10, 10);
            this.layoutSpecial3.Size = new System.Drawing.Size(60, 122);
            this.layoutSpecial3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutSpecial3.TextVisible = false;
            // 
            // layoutSpecial2
            // 
            this.layoutSpecial2.Control = this.special2;
            resources.ApplyResources(this.layoutSpecial2, "layoutSpecial2");
            this.layoutSpecial2.Location = new System.Drawing.Point(445, 132);
            this.layoutSpecial2.Name = "layoutSpecial2";
            this.layoutSpecial2.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 10, 10);
            this.layoutSpecial2.Size = new System.Drawing.Size(61, 122);
            this.layoutSpecial2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutSpecial2.TextVisible = false;
            // 
            // layoutSpecial1
            // 
            this.layoutSpecial1.Control = this.special1;
            resources.ApplyResources(this.layoutSpecial1, "layoutSpecial1");
            this.layoutSpecial1.Location = new System.Drawing.Point(384, 132);
            this.layoutSpecial1.Name = "layoutSpecial1";
            this.layoutSpecial1.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 10, 10);
            this.layoutSpecial1.Size = new System.Drawing.Size(61, 122);
            this.layoutSpecial1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutSpecial1.TextVisible = false;
            // 
            // layoutSpecial4
            // 
            this.layoutSpecial4.Control = this.simpleButton4;
            resources.ApplyResources(this.layoutSpecial4, "layoutSpecial4");
            this.layoutSpecial4.Location = new System.Drawing.Point(566, 132);
            this.layoutSpecial4.Name = "layoutSpecial4";
            this.layoutSpecial4.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 10, 10);
            this.layoutSpecial4.Size = new System.Drawing.Size(64, 122);
            this.layoutSpecial4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutSpecial4.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem19,
            this.layoutControlItem25,
            this.layoutControlItem7,
            this.layoutControlItem20,
            this.layoutControlItem22,
            this.layoutControlItem27,
            this.layoutControlItem23,
            this.layoutControlItem11,
            this.layoutControlItem17,
            this.layoutControlItem18});
            this.layoutControlGroup3.Location = new System.Drawing.Point(80, 128);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(630, 66);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.qButton;
            resources.ApplyResources(this.layoutControlItem19, "layoutControlItem19");
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem19.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem19.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem19.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem19.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextVisible = false;
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.wButton;
            resources.ApplyResources(this.layoutControlItem25, "layoutControlItem25");
            this.layoutControlItem25.Location = new System.Drawing.Point(61, 0);
            this.layoutControlItem25.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem25.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem25.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem25.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem25.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.eButton;
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Location = new System.Drawing.Point(122, 0);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem7.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.rButton;
            resources.ApplyResources(this.layoutControlItem20, "layoutControlItem20");
            this.layoutControlItem20.Location = new System.Drawing.Point(183, 0);
            this.layoutControlItem20.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem20.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem20.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem20.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem20.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.tButton;
            resources.ApplyResources(this.layoutControlItem22, "layoutControlItem22");
            this.layoutControlItem22.Location = new System.Drawing.Point(244, 0);
            this.layoutControlItem22.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem22.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem22.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem22.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextVisible = false;
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.yButton;
            resources.ApplyResources(this.layoutControlItem27, "layoutControlItem27");
            this.layoutControlItem27.Location = new System.Drawing.Point(305, 0);
            this.layoutControlItem27.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem27.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem27.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem27.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.uButton;
            resources.ApplyResources(this.layoutControlItem23, "layoutControlItem23");
            this.layoutControlItem23.Location = new System.Drawing.Point(366, 0);
            this.layoutControlItem23.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem23.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem23.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem23.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem23.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.iButton;
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Location = new System.Drawing.Point(427, 0);
            this.layoutControlItem11.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem11.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem11.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.oButton;
            resources.ApplyResources(this.layoutControlItem17, "layoutControlItem17");
            this.layoutControlItem17.Location = new System.Drawing.Point(488, 0);
            this.layoutControlItem17.MaxSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem17.MinSize = new System.Drawing.Size(61, 66);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem17.Size = new System.Drawing.Size(61, 66);
            this.layoutControlItem17.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextVisible = false;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.pButton;
            resources.ApplyResources(this.layoutControlItem18, "layoutControlItem18");
            this.layoutControlItem18.Location = new System.Drawing.Point(549, 0);
            this.layoutControlItem18.MaxSize = new System.Drawing.Size(81, 66);
            this.layoutControlItem18.MinSize = new System.Drawing.Size(81, 66);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem18.Size = new System.Drawing.Size(81, 66);
            this.layoutControlItem18.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextVisible = false;
            // 
            // layoutControlGroup5
            // 
            resources.ApplyResources(this.layoutControlGroup5, "layoutControlGroup5");
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem35,
            this.layoutControlItem36,
            this.layoutENTER,
            this.emptySpaceLanguage,
            this.layoutLanguageSelection});
            this.layoutControlGroup5.Location = new System.Drawing.Point(710, 128);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Size = new System.Drawing.Size(113, 320);
            this.layoutControlGroup5.TextVisible = false;
            // 
            // layoutControlItem35
            // 
            this.layoutControlItem35.Control = this.delButton;
            resources.ApplyResources(this.layoutControlItem35, "layoutControlItem35");
            this.layoutControlItem35.Location = new System.Drawing.Point(0, 117);
            this.layoutControlItem35.MaxSize = new System.Drawing.Size(104, 65);
            this.layoutControlItem35.MinSize = new System.Drawing.Size(104, 65);
            this.layoutControlItem35.Name = "layoutControlItem35";
            this.layoutControlItem35.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 10, 10);
            this.layoutControlItem35.Size = new System.Drawing.Size(113, 65);
            this.layoutControlItem35.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem35.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem35.TextVisible = false;
            // 
            // layoutControlItem36
            // 
            this.layoutControlItem36.Control = this.backButton;
            resources.ApplyResources(this.layoutControlItem36, "layoutControlItem36");
            this.layoutControlItem36.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem36.MaxSize = new System.Drawing.Size(104, 65);
            this.layoutControlItem36.MinSize = new System.Drawing.Size(104, 65);
            this.layoutControlItem36.Name = "layoutControlItem36";
            this.layoutControlItem36.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 10, 10);
            this.layoutControlItem36.Size = new System.Drawing.Size(113, 65);
            this.layoutControlItem36.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem36.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem36.TextVisible = false;
            // 
            // layoutENTER
            // 
            this.layoutENTER.Control = this.enterButton;
            this.layoutENTER.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.layoutENTER, "layoutENTER");
            this.layoutENTER.FillControlToClientArea = false;
            this.layoutENTER.Location = new System.Drawing.Point(0, 225);
            this.layoutENTER.MaxSize = new System.Drawing.Size(104, 95);
            this.layoutENTER.MinSize = new System.Drawing.Size(104, 95);
            this.layoutENTER.Name = "layoutENTER";
            this.layoutENTER.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutENTER.Size = new System.Drawing.Size(113, 95);
            this.layoutENTER.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutENTER.TextSize = new System.Drawing.Size(0, 0);
            this.layoutENTER.TextVisible = false;
            // 
            // emptySpaceLanguage
            // 
            this.emptySpaceLanguage.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceLanguage, "emptySpaceLanguage");
            this.emptySpaceLanguage.Location = new System.Drawing.Point(0, 182);
            this.emptySpaceLanguage.MaxSize = new System.Drawing.Size(84, 45);
            this.emptySpaceLanguage.MinSize = new System.Drawing.Size(64, 40);
            this.emptySpaceLanguage.Name = "emptySpaceLanguage";
            this.emptySpaceLanguage.Size = new System.Drawing.Size(113, 43);
            this.emptySpaceLanguage.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceLanguage.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutLanguageSelection
            // 
            this.layoutLanguageSelection.Control = this.ddbLanguage;
            resources.ApplyResources(this.layoutLanguageSelection, "layoutLanguageSelection");
            this.layoutLanguageSelection.Location = new System.Drawing.Point(0, 65);
            this.layoutLanguageSelection.MaxSize = new System.Drawing.Size(104, 52);
            this.layoutLanguageSelection.MinSize = new System.Drawing.Size(104, 52);
            this.layoutLanguageSelection.Name = "layoutLanguageSelection";
            this.layoutLanguageSelection.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutLanguageSelection.Size = new System.Drawing.Size(113, 52);
            this.layoutLanguageSelection.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutLanguageSelection.TextSize = new System.Drawing.Size(0, 0);
            this.layoutLanguageSelection.TextVisible = false;
            // 
            // layoutControlGroup6
            // 
            resources.ApplyResources(this.layoutControlGroup6, "layoutControlGroup6");
            this.layoutControlGroup6.GroupBordersVisible = false;
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem38,
            this.layoutControlItem41,
            this.layoutControlItem39,
            this.layoutControlItem37});
            this.layoutControlGroup6.Location = new System.Drawing.Point(0, 128);
            this.layoutControlGroup6.Name = "layoutControlGroup6";
            this.layoutControlGroup6.Size = new System.Drawing.Size(80, 320);
            this.layoutControlGroup6.TextVisible = false;
            // 
            // layoutControlItem38
            // 
            this.layoutControlItem38.Control = this.clearButton;
            resources.ApplyResources(this.layoutControlItem38, "layoutControlItem38");
            this.layoutControlItem38.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem38.MaxSize = new System.Drawing.Size(80, 65);
            this.layoutControlItem38.MinSize = new System.Drawing.Size(80, 65);
            this.layoutControlItem38.Name = "layoutControlItem38";
            this.layoutControlItem38.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem38.Size = new System.Drawing.Size(80, 65);
            this.layoutControlItem38.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem38.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem38.TextVisible = false;
            // 
            // layoutControlItem41
            // 
            this.layoutControlItem41.Control = this.capsButton;
            resources.ApplyResources(this.layoutControlItem41, "layoutControlItem41");
            this.layoutControlItem41.Location = new System.Drawing.Point(0, 65);
            this.layoutControlItem41.MaxSize = new System.Drawing.Size(80, 65);
            this.layoutControlItem41.MinSize = new System.Drawing.Size(80, 65);
            this.layoutControlItem41.Name = "layoutControlItem41";
            this.layoutControlItem41.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem41.Size = new System.Drawing.Size(80, 65);
            this.layoutControlItem41.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem41.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem41.TextVisible = false;
            // 
            // layoutControlItem39
            // 
            this.layoutControlItem39.Control = this.shiftButton;
            resources.ApplyResources(this.layoutControlItem39, "layoutControlItem39");
            this.layoutControlItem39.Location = new System.Drawing.Point(0, 130);
            this.layoutControlItem39.MaxSize = new System.Drawing.Size(80, 65);
            this.layoutControlItem39.MinSize = new System.Drawing.Size(80, 65);
            this.layoutControlItem39.Name = "layoutControlItem39";
            this.layoutControlItem39.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem39.Size = new System.Drawing.Size(80, 65);
            this.layoutControlItem39.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem39.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem39.TextVisible = false;
            // 
            // layoutControlItem37
            // 
            this.layoutControlItem37.Control = this.exitButton;
            resources.ApplyResources(this.layoutControlItem37, "layoutControlItem37");
            this.layoutControlItem37.Location = new System.Drawing.Point(0, 195);
            this.layoutControlItem37.MaxSize = new System.Drawing.Size(80, 122);
            this.layoutControlItem37.MinSize = new System.Drawing.Size(80, 122);
            this.layoutControlItem37.Name = "layoutControlItem37";
            this.layoutControlItem37.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.layoutControlItem37.Size = new System.Drawing.Size(80, 125);
            this.layoutControlItem37.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem37.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem37.TextVisible = false;
            // 
            // layoutControlGroup7
            // 
            resources.ApplyResources(this.layoutControlGroup7, "layoutControlGroup7");
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem50,
            this.layoutControlItem49,
            this.layoutControlItem48,
            this.layoutControlItem47,
            this.layoutControlItem46,
            this.layoutControlItem45,
            this.layoutControlItem44,
            this.layoutControlItem43,
            this.layoutControlItem42,
            this.layoutControlItem40,
            this.emptySpaceItem5,
            this.layoutControlItem51,
            this.layoutControlItem52,
            this.layoutSYMButton});
            this.layoutControlGroup7.Location = new System.Drawing.Point(0, 60);
            this.layoutControlGroup7.Name = "layoutControlGroup7";
            this.layoutControlGroup7.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup7.Size = new System.Drawing.Size(823, 68);
            this.layoutControlGroup7.TextVisible = false;
            // 
            // layoutControlItem50
            // 
            this.layoutControlItem50.Control = this.zeroButton;
            resources.ApplyResources(this.layoutControlItem50, "layoutControlItem50");
            this.layoutControlItem50.Location = new System.Drawing.Point(589, 0);
            this.layoutControlItem50.MaxSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem50.MinSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem50.Name = "layoutControlItem50";
            this.layoutControlItem50.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.layoutControlItem50.Size = new System.Drawing.Size(57, 62);
            this.layoutControlItem50.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem50.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem50.TextVisible = false;
            // 
            // layoutControlItem49
            // 
            this.layoutControlItem49.Control = this.nineButton;
            resources.ApplyResources(this.layoutControlItem49, "layoutControlItem49");
            this.layoutControlItem49.Location = new System.Drawing.Point(532, 0);
            this.layoutControlItem49.MaxSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem49.MinSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem49.Name = "layoutControlItem49";
            this.layoutControlItem49.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.layoutControlItem49.Size = new System.Drawing.Size(57, 62);
            this.layoutControlItem49.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem49.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem49.TextVisible = false;
            // 
            // layoutControlItem48
            // 
            this.layoutControlItem48.Control = this.eightButton;
            resources.ApplyResources(this.layoutControlItem48, "layoutControlItem48");
            this.layoutControlItem48.Location = new System.Drawing.Point(475, 0);
            this.layoutControlItem48.MaxSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem48.MinSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem48.Name = "layoutControlItem48";
            this.layoutControlItem48.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.layoutControlItem48.Size = new System.Drawing.Size(57, 62);
            this.layoutControlItem48.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem48.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem48.TextVisible = false;
            // 
            // layoutControlItem47
            // 
            this.layoutControlItem47.Control = this.sevenButton;
            resources.ApplyResources(this.layoutControlItem47, "layoutControlItem47");
            this.layoutControlItem47.Location = new System.Drawing.Point(418, 0);
            this.layoutControlItem47.MaxSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem47.MinSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem47.Name = "layoutControlItem47";
            this.layoutControlItem47.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.layoutControlItem47.Size = new System.Drawing.Size(57, 62);
            this.layoutControlItem47.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem47.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem47.TextVisible = false;
            // 
            // layoutControlItem46
            // 
            this.layoutControlItem46.Control = this.sixButton;
            resources.ApplyResources(this.layoutControlItem46, "layoutControlItem46");
            this.layoutControlItem46.Location = new System.Drawing.Point(361, 0);
            this.layoutControlItem46.MaxSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem46.MinSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem46.Name = "layoutControlItem46";
            this.layoutControlItem46.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.layoutControlItem46.Size = new System.Drawing.Size(57, 62);
            this.layoutControlItem46.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem46.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem46.TextVisible = false;
            // 
            // layoutControlItem45
            // 
            this.layoutControlItem45.Control = this.fiveButton;
            resources.ApplyResources(this.layoutControlItem45, "layoutControlItem45");
            this.layoutControlItem45.Location = new System.Drawing.Point(304, 0);
            this.layoutControlItem45.MaxSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem45.MinSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem45.Name = "layoutControlItem45";
            this.layoutControlItem45.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.layoutControlItem45.Size = new System.Drawing.Size(57, 62);
            this.layoutControlItem45.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem45.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem45.TextVisible = false;
            // 
            // layoutControlItem44
            // 
            this.layoutControlItem44.Control = this.fourButton;
            resources.ApplyResources(this.layoutControlItem44, "layoutControlItem44");
            this.layoutControlItem44.Location = new System.Drawing.Point(247, 0);
            this.layoutControlItem44.MaxSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem44.MinSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem44.Name = "layoutControlItem44";
            this.layoutControlItem44.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.layoutControlItem44.Size = new System.Drawing.Size(57, 62);
            this.layoutControlItem44.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem44.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem44.TextVisible = false;
            // 
            // layoutControlItem43
            // 
            this.layoutControlItem43.Control = this.threeButton;
            resources.ApplyResources(this.layoutControlItem43, "layoutControlItem43");
            this.layoutControlItem43.Location = new System.Drawing.Point(190, 0);
            this.layoutControlItem43.MaxSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem43.MinSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem43.Name = "layoutControlItem43";
            this.layoutControlItem43.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.layoutControlItem43.Size = new System.Drawing.Size(57, 62);
            this.layoutControlItem43.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem43.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem43.TextVisible = false;
            // 
            // layoutControlItem42
            // 
            this.layoutControlItem42.Control = this.twoButton;
            resources.ApplyResources(this.layoutControlItem42, "layoutControlItem42");
            this.layoutControlItem42.Location = new System.Drawing.Point(133, 0);
            this.layoutControlItem42.MaxSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem42.MinSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem42.Name = "layoutControlItem42";
            this.layoutControlItem42.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.layoutControlItem42.Size = new System.Drawing.Size(57, 62);
            this.layoutControlItem42.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem42.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem42.TextVisible = false;
            // 
            // layoutControlItem40
            // 
            this.layoutControlItem40.Control = this.oneButton;
            resources.ApplyResources(this.layoutControlItem40, "layoutControlItem40");
            this.layoutControlItem40.Location = new System.Drawing.Point(76, 0);
            this.layoutControlItem40.MaxSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem40.MinSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem40.Name = "layoutControlItem40";
            this.layoutControlItem40.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.layoutControlItem40.Size = new System.Drawing.Size(57, 62);
            this.layoutControlItem40.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem40.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem40.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem5, "emptySpaceItem5");
            this.emptySpaceItem5.Location = new System.Drawing.Point(760, 0);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem5.Size = new System.Drawing.Size(57, 62);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem51
            // 
            this.layoutControlItem51.Control = this.simpleButton1;
            resources.ApplyResources(this.layoutControlItem51, "layoutControlItem51");
            this.layoutControlItem51.Location = new System.Drawing.Point(646, 0);
            this.layoutControlItem51.MaxSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem51.MinSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem51.Name = "layoutControlItem51";
            this.layoutControlItem51.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.layoutControlItem51.Size = new System.Drawing.Size(57, 62);
            this.layoutControlItem51.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem51.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem51.TextVisible = false;
            // 
            // layoutControlItem52
            // 
            this.layoutControlItem52.Control = this.simpleButton2;
            resources.ApplyResources(this.layoutControlItem52, "layoutControlItem52");
            this.layoutControlItem52.Location = new System.Drawing.Point(703, 0);
            this.layoutControlItem52.MaxSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem52.MinSize = new System.Drawing.Size(57, 62);
            this.layoutControlItem52.Name = "layoutControlItem52";
            this.layoutControlItem52.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.layoutControlItem52.Size = new System.Drawing.Size(57, 62);
            this.layoutControlItem52.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem52.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem52.TextVisible = false;
            // 
            // layoutSYMButton
            // 
            this.layoutSYMButton.Control = this.symButton;
            this.layoutSYMButton.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            resources.ApplyResources(this.layoutSYMButton, "layoutSYMButton");
            this.layoutSYMButton.Location = new System.Drawing.Point(0, 0);
            this.layoutSYMButton.MaxSize = new System.Drawing.Size(76, 62);
            this.layoutSYMButton.MinSize = new System.Drawing.Size(76, 62);
            this.layoutSYMButton.Name = "layoutSYMButton";
            this.layoutSYMButton.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
            this.layoutSYMButton.Size = new System.Drawing.Size(76, 62);
            this.layoutSYMButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutSYMButton.TextSize = new System.Drawing.Size(0, 0);
            this.layoutSYMButton.TextVisible = false;
            this.layoutSYMButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // TouchKeyboardControllayoutControl2ConvertedLayout
            // 
            this.TouchKeyboardControllayoutControl2ConvertedLayout.Controls.Add(this.layoutControl1);
            resources.ApplyResources(this.TouchKeyboardControllayoutControl2ConvertedLayout, "TouchKeyboardControllayoutControl2ConvertedLayout");
            this.TouchKeyboardControllayoutControl2ConvertedLayout.Name = "TouchKeyboardControllayoutControl2ConvertedLayout";
            this.TouchKeyboardControllayoutControl2ConvertedLayout.OptionsView.UseDefaultDragAndDropRendering = false;
            this.TouchKeyboardControllayoutControl2ConvertedLayout.Root = this.layoutControlGroup8;
            // 
            // layoutControlGroup8
            // 
            this.layoutControlGroup8.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup8.GroupBordersVisible = false;
            this.layoutControlGroup8.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            this.layoutControlGroup8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup8.Name = "layoutControlGroup8";
            this.layoutControlGroup8.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup8.Size = new System.Drawing.Size(827, 452);
            this.layoutControlGroup8.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.layoutControl1;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControl1item";
            this.layoutControlItem2.Size = new System.Drawing.Size(827, 452);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // TouchKeyboardControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TouchKeyboardControllayoutControl2ConvertedLayout);
            this.Name = "TouchKeyboardControl";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutSpecial3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutSpecial2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutSpecial1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutSpecial4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutENTER)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutLanguageSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem49)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem47)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem46)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem51)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem52)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutSYMButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TouchKeyboardControllayoutControl2ConvertedLayout)).EndInit();
            this.TouchKeyboardControllayoutControl2ConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.SimpleButton aButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.SimpleButton mButton;
        private DevExpress.XtraEditors.SimpleButton lButton;
        private DevExpress.XtraEditors.SimpleButton kButton;
        private DevExpress.XtraEditors.SimpleButton jButton;
        private DevExpress.XtraEditors.SimpleButton iButton;
        private DevExpress.XtraEditors.SimpleButton hButton;
        private DevExpress.XtraEditors.SimpleButton gButton;
        private DevExpress.XtraEditors.SimpleButton fButton;
        private DevExpress.XtraEditors.SimpleButton eButton;
        private DevExpress.XtraEditors.SimpleButton dButton;
        private DevExpress.XtraEditors.SimpleButton cButton;
        private DevExpress.XtraEditors.SimpleButton bButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraEditors.SimpleButton zButton;
        private DevExpress.XtraEditors.SimpleButton yButton;
        private DevExpress.XtraEditors.SimpleButton xButton;
        private DevExpress.XtraEditors.SimpleButton wButton;
        private DevExpress.XtraEditors.SimpleButton vButton;
        private DevExpress.XtraEditors.SimpleButton uButton;
        private DevExpress.XtraEditors.SimpleButton tButton;
        private DevExpress.XtraEditors.SimpleButton sButton;
        private DevExpress.XtraEditors.SimpleButton rButton;
        private DevExpress.XtraEditors.SimpleButton qButton;
        private DevExpress.XtraEditors.SimpleButton pButton;
        private DevExpress.XtraEditors.SimpleButton oButton;
        private DevExpress.XtraEditors.SimpleButton nButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraEditors.SimpleButton colonButton;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.SimpleButton slashButton;
        private DevExpress.XtraEditors.SimpleButton quoteButton;
        private DevExpress.XtraEditors.SimpleButton commaPeriodButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
        private DevExpress.XtraEditors.SimpleButton spaceButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
        private DevExpress.XtraEditors.SimpleButton enterButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutENTER;
        private DevExpress.XtraEditors.SimpleButton backButton;
        private DevExpress.XtraEditors.SimpleButton delButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem35;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem36;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraEditors.SimpleButton exitButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem37;
        private DevExpress.XtraEditors.SimpleButton clearButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem38;
        private DevExpress.XtraEditors.CheckButton shiftButton;
        private DevExpress.XtraEditors.CheckButton capsButton;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem41;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem39;
        private DevExpress.XtraEditors.SimpleButton eightButton;
        private DevExpress.XtraEditors.SimpleButton sevenButton;
        private DevExpress.XtraEditors.SimpleButton sixButton;
        private DevExpress.XtraEditors.SimpleButton fiveButton;
        private DevExpress.XtraEditors.SimpleButton fourButton;
        private DevExpress.XtraEditors.SimpleButton threeButton;
        private DevExpress.XtraEditors.SimpleButton twoButton;
        private DevExpress.XtraEditors.SimpleButton oneButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem40;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem42;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem43;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem44;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem45;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem46;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem47;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem48;
        private DevExpress.XtraEditors.SimpleButton nineButton;
        private DevExpress.XtraEditors.SimpleButton zeroButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem49;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem50;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem51;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem52;
        private DevExpress.XtraEditors.CheckButton symButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutSYMButton;
        private DevExpress.XtraEditors.SimpleButton special1;
        private DevExpress.XtraEditors.SimpleButton special2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraLayout.LayoutControlItem layoutSpecial3;
        private DevExpress.XtraLayout.LayoutControlItem layoutSpecial2;
        private DevExpress.XtraLayout.LayoutControlItem layoutSpecial1;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraLayout.LayoutControlItem layoutSpecial4;
        private DevExpress.XtraEditors.DropDownButton ddbLanguage;
        private DevExpress.XtraLayout.LayoutControlItem layoutLanguageSelection;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceLanguage;
        private DevExpress.XtraLayout.LayoutControl TouchKeyboardControllayoutControl2ConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    }
}
