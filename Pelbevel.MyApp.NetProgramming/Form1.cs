using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Data;
using System.Resources;

namespace Pelbevel.MyApp.NetProgramming
{
	/// <summary>
	/// Form1 form class
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{				
		private System.Windows.Forms.ToolBarButton btnShowApexString;
		private System.Windows.Forms.ToolBarButton btnShowEdgeString;
	
		private const int cnt_TrialDays=40;  // the length of trial period

		// the name of current data file. 
		private string  fileName;

		// network data 
		private NetData data;

		// hold the point where mouse has been last click
		private ArrayList tempLine;

		// current position of Mouse pointer
		private Point curMousePos; 
	
		// Pring document
		private System.Drawing.Printing.PrintDocument pd; 

		// Parameter used to print data 
		private int curPageRow,curPageCol,curEdgeRow;

		#region Compoents



		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.Panel panelData;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuNew;
		private System.Windows.Forms.MenuItem menuOpen;
		private System.Windows.Forms.MenuItem menuSave;
		private System.Windows.Forms.MenuItem menuSaveAs;
		private System.Windows.Forms.MenuItem menuPageSetup;
		private System.Windows.Forms.MenuItem menuPrintPreview;
		private System.Windows.Forms.MenuItem menuPrint;
		private System.Windows.Forms.MenuItem menuExit;
		private System.Windows.Forms.Panel panelCenter;
		private System.Windows.Forms.Panel panelX;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panelY;
		private System.Windows.Forms.HScrollBar ScrollBarX;
		private System.Windows.Forms.VScrollBar ScrollBarY;
		private System.Windows.Forms.Panel panelPicture;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton btnNew;
		private System.Windows.Forms.ToolBarButton btnOpen;
		private System.Windows.Forms.ToolBarButton btnSave;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton btnPrintPreview;
		private System.Windows.Forms.ToolBarButton btnPrint;
		private System.Windows.Forms.ToolBarButton btnDrawLine;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton btnWithArrow;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuShortCut;
		private System.Windows.Forms.MenuItem menuKeyRoad;
		private System.Windows.Forms.ToolBarButton btnDrawApex;
		private System.Windows.Forms.ToolBarButton btnStartApex;
		private System.Windows.Forms.ToolBarButton btnEndApex;
		private System.Windows.Forms.Panel panelResult;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel panelDataCenter;
		private System.Windows.Forms.Panel panelDataApex;
		private System.Windows.Forms.Splitter splitter3;
		private System.Windows.Forms.Panel panelDataEdge;
		private System.Windows.Forms.TextBox txtResult;
		private System.Windows.Forms.DataGrid gridApexes;
		private System.Windows.Forms.DataGrid gridEdges;
		private System.Windows.Forms.MenuItem menuBackground;
		private System.Windows.Forms.MenuItem menuBackgroundSet;
		private System.Windows.Forms.MenuItem menuBackgroundUnset;
		private System.Windows.Forms.ToolBarButton btnDrawRemove;
		private System.Windows.Forms.ToolBarButton btnSelect;
		private System.Windows.Forms.MenuItem menuSize;
		private System.Windows.Forms.ToolBarButton btnHelp;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.MenuItem menuView;
		private System.Windows.Forms.MenuItem menuRun;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuHelpContent;
		private System.Windows.Forms.MenuItem menuHelpAbout;
		private System.Windows.Forms.MenuItem menuRunCheck;
		private System.Windows.Forms.MenuItem menuCheckConnect;
		private System.Windows.Forms.MenuItem menuCheckEuler;
		private System.Windows.Forms.MenuItem menuMinGeneratingTree;
		private System.Windows.Forms.MenuItem menuMinRoad;
		private System.Windows.Forms.MenuItem menuMinRoadLength;
		private System.Windows.Forms.MenuItem menuMaxFlow;
		private System.Windows.Forms.MenuItem menuStartTime;
		private System.Windows.Forms.ToolBarButton btnShowResult;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog2;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.StatusBarPanel statusBarPanel3;
		private System.Windows.Forms.ToolBarButton btnMoveApex;

		private System.ComponentModel.IContainer components;
		#endregion

		public Form1()
		{
			// set the property of components
			InitializeComponent();
		
			init();

			// before current edge gets lost, keep the weight value the same
			gridEdges.CurrentCellChanged +=new EventHandler(KeepWeightSame);

			pd=new System.Drawing.Printing.PrintDocument();
			pd.PrintPage +=new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);
			pageSetupDialog1.Document=pd;
		}
		
		#region Clean up any resources being used.
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuNew = new System.Windows.Forms.MenuItem();
			this.menuOpen = new System.Windows.Forms.MenuItem();
			this.menuSave = new System.Windows.Forms.MenuItem();
			this.menuSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuPageSetup = new System.Windows.Forms.MenuItem();
			this.menuPrintPreview = new System.Windows.Forms.MenuItem();
			this.menuPrint = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuExit = new System.Windows.Forms.MenuItem();
			this.menuView = new System.Windows.Forms.MenuItem();
			this.menuBackground = new System.Windows.Forms.MenuItem();
			this.menuBackgroundSet = new System.Windows.Forms.MenuItem();
			this.menuBackgroundUnset = new System.Windows.Forms.MenuItem();
			this.menuSize = new System.Windows.Forms.MenuItem();
			this.menuRun = new System.Windows.Forms.MenuItem();
			this.menuRunCheck = new System.Windows.Forms.MenuItem();
			this.menuCheckConnect = new System.Windows.Forms.MenuItem();
			this.menuCheckEuler = new System.Windows.Forms.MenuItem();
			this.menuMinGeneratingTree = new System.Windows.Forms.MenuItem();
			this.menuMinRoadLength = new System.Windows.Forms.MenuItem();
			this.menuMinRoad = new System.Windows.Forms.MenuItem();
			this.menuStartTime = new System.Windows.Forms.MenuItem();
			this.menuMaxFlow = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuHelpContent = new System.Windows.Forms.MenuItem();
			this.menuHelpAbout = new System.Windows.Forms.MenuItem();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.btnNew = new System.Windows.Forms.ToolBarButton();
			this.btnOpen = new System.Windows.Forms.ToolBarButton();
			this.btnSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.btnPrintPreview = new System.Windows.Forms.ToolBarButton();
			this.btnPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.btnWithArrow = new System.Windows.Forms.ToolBarButton();
			this.btnSelect = new System.Windows.Forms.ToolBarButton();
			this.btnDrawApex = new System.Windows.Forms.ToolBarButton();
			this.btnDrawLine = new System.Windows.Forms.ToolBarButton();
			this.btnMoveApex = new System.Windows.Forms.ToolBarButton();
			this.btnDrawRemove = new System.Windows.Forms.ToolBarButton();
			this.btnStartApex = new System.Windows.Forms.ToolBarButton();
			this.btnEndApex = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.btnShowApexString = new System.Windows.Forms.ToolBarButton();
			this.btnShowEdgeString = new System.Windows.Forms.ToolBarButton();
			this.btnShowResult = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.btnHelp = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuShortCut = new System.Windows.Forms.MenuItem();
			this.menuKeyRoad = new System.Windows.Forms.MenuItem();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.panelData = new System.Windows.Forms.Panel();
			this.panelDataCenter = new System.Windows.Forms.Panel();
			this.panelDataEdge = new System.Windows.Forms.Panel();
			this.gridEdges = new System.Windows.Forms.DataGrid();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.panelDataApex = new System.Windows.Forms.Panel();
			this.gridApexes = new System.Windows.Forms.DataGrid();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panelResult = new System.Windows.Forms.Panel();
			this.txtResult = new System.Windows.Forms.TextBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelCenter = new System.Windows.Forms.Panel();
			this.panelPicture = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelY = new System.Windows.Forms.Panel();
			this.ScrollBarY = new System.Windows.Forms.VScrollBar();
			this.panelX = new System.Windows.Forms.Panel();
			this.ScrollBarX = new System.Windows.Forms.HScrollBar();
			this.panel2 = new System.Windows.Forms.Panel();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
			this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
			this.panelData.SuspendLayout();
			this.panelDataCenter.SuspendLayout();
			this.panelDataEdge.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridEdges)).BeginInit();
			this.panelDataApex.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridApexes)).BeginInit();
			this.panelResult.SuspendLayout();
			this.panelCenter.SuspendLayout();
			this.panelPicture.SuspendLayout();
			this.panelY.SuspendLayout();
			this.panelX.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuFile,
																					  this.menuView,
																					  this.menuRun,
																					  this.menuHelp});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuNew,
																					 this.menuOpen,
																					 this.menuSave,
																					 this.menuSaveAs,
																					 this.menuItem6,
																					 this.menuPageSetup,
																					 this.menuPrintPreview,
																					 this.menuPrint,
																					 this.menuItem9,
																					 this.menuExit});
			this.menuFile.Text = "&File";
			// 
			// menuNew
			// 
			this.menuNew.Index = 0;
			this.menuNew.Text = "&New";
			this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
			// 
			// menuOpen
			// 
			this.menuOpen.Index = 1;
			this.menuOpen.Text = "&Open";
			this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
			// 
			// menuSave
			// 
			this.menuSave.Index = 2;
			this.menuSave.Text = "&Save";
			this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
			// 
			// menuSaveAs
			// 
			this.menuSaveAs.Index = 3;
			this.menuSaveAs.Text = "Save &as ...";
			this.menuSaveAs.Click += new System.EventHandler(this.menuSaveAs_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 4;
			this.menuItem6.Text = "-";
			// 
			// menuPageSetup
			// 
			this.menuPageSetup.Index = 5;
			this.menuPageSetup.Text = "Page Setup";
			this.menuPageSetup.Click += new System.EventHandler(this.menuPageSetup_Click);
			// 
			// menuPrintPreview
			// 
			this.menuPrintPreview.Index = 6;
			this.menuPrintPreview.Text = "Print Previe&w";
			this.menuPrintPreview.Click += new System.EventHandler(this.menuPrintPreview_Click);
			// 
			// menuPrint
			// 
			this.menuPrint.Index = 7;
			this.menuPrint.Text = "&Print";
			this.menuPrint.Click += new System.EventHandler(this.menuPrint_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 8;
			this.menuItem9.Text = "-";
			// 
			// menuExit
			// 
			this.menuExit.Index = 9;
			this.menuExit.Text = "E&xit";
			this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
			// 
			// menuView
			// 
			this.menuView.Index = 1;
			this.menuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuBackground,
																					 this.menuSize});
			this.menuView.Text = "&View";
			// 
			// menuBackground
			// 
			this.menuBackground.Index = 0;
			this.menuBackground.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.menuBackgroundSet,
																						   this.menuBackgroundUnset});
			this.menuBackground.Text = "&Background ...";
			// 
			// menuBackgroundSet
			// 
			this.menuBackgroundSet.Index = 0;
			this.menuBackgroundSet.Text = "&Set";
			this.menuBackgroundSet.Click += new System.EventHandler(this.menuBackgroundSet_Click);
			// 
			// menuBackgroundUnset
			// 
			this.menuBackgroundUnset.Index = 1;
			this.menuBackgroundUnset.Text = "&Unset";
			this.menuBackgroundUnset.Click += new System.EventHandler(this.menuBackgroundUnset_Click);
			// 
			// menuSize
			// 
			this.menuSize.Index = 1;
			this.menuSize.Text = "&Size";
			this.menuSize.Click += new System.EventHandler(this.menuSize_Click);
			// 
			// menuRun
			// 
			this.menuRun.Index = 2;
			this.menuRun.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.menuRunCheck,
																					this.menuMinGeneratingTree,
																					this.menuMinRoadLength,
																					this.menuMinRoad,
																					this.menuStartTime,
																					this.menuMaxFlow});
			this.menuRun.Text = "&Run";
			// 
			// menuRunCheck
			// 
			this.menuRunCheck.Index = 0;
			this.menuRunCheck.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuCheckConnect,
																						 this.menuCheckEuler});
			this.menuRunCheck.Text = "&Check";
			// 
			// menuCheckConnect
			// 
			this.menuCheckConnect.Index = 0;
			this.menuCheckConnect.Text = "Is Connected ?";
			this.menuCheckConnect.Click += new System.EventHandler(this.menuCheckConnect_Click);
			// 
			// menuCheckEuler
			// 
			this.menuCheckEuler.Index = 1;
			this.menuCheckEuler.Text = "Is Euler Graph ?";
			this.menuCheckEuler.Click += new System.EventHandler(this.menuCheckEuler_Click);
			// 
			// menuMinGeneratingTree
			// 
			this.menuMinGeneratingTree.Index = 1;
			this.menuMinGeneratingTree.Text = "Smallest Tree";
			this.menuMinGeneratingTree.Click += new System.EventHandler(this.menuMinGeneratingTree_Click);
			// 
			// menuMinRoadLength
			// 
			this.menuMinRoadLength.Index = 2;
			this.menuMinRoadLength.Text = "Shortest path &Length";
			this.menuMinRoadLength.Click += new System.EventHandler(this.menuMinRoadLength_Click);
			// 
			// menuMinRoad
			// 
			this.menuMinRoad.Index = 3;
			this.menuMinRoad.Text = "&Shortest Path";
			this.menuMinRoad.Click += new System.EventHandler(this.menuMinRoad_Click);
			// 
			// menuStartTime
			// 
			this.menuStartTime.Index = 4;
			this.menuStartTime.Text = "Critical &Path";
			this.menuStartTime.Click += new System.EventHandler(this.menuStartTime_Click);
			// 
			// menuMaxFlow
			// 
			this.menuMaxFlow.Index = 5;
			this.menuMaxFlow.Text = "Biggest &Flow / Smallest Shear";
			this.menuMaxFlow.Click += new System.EventHandler(this.menuMaxFlow_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 3;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuHelpContent,
																					 this.menuHelpAbout});
			this.menuHelp.Text = "&Help";
			// 
			// menuHelpContent
			// 
			this.menuHelpContent.Index = 0;
			this.menuHelpContent.Text = "&Content";
			this.menuHelpContent.Click += new System.EventHandler(this.menuHelpContent_Click);
			// 
			// menuHelpAbout
			// 
			this.menuHelpAbout.Index = 1;
			this.menuHelpAbout.Text = "&About...";
			this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.btnNew,
																						this.btnOpen,
																						this.btnSave,
																						this.toolBarButton1,
																						this.btnPrintPreview,
																						this.btnPrint,
																						this.toolBarButton2,
																						this.btnWithArrow,
																						this.btnSelect,
																						this.btnDrawApex,
																						this.btnDrawLine,
																						this.btnMoveApex,
																						this.btnDrawRemove,
																						this.btnStartApex,
																						this.btnEndApex,
																						this.toolBarButton4,
																						this.btnShowApexString,
																						this.btnShowEdgeString,
																						this.btnShowResult,
																						this.toolBarButton3,
																						this.btnHelp});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(728, 28);
			this.toolBar1.TabIndex = 0;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// btnNew
			// 
			this.btnNew.ImageIndex = 0;
			this.btnNew.ToolTipText = "Create a new network chart";
			// 
			// btnOpen
			// 
			this.btnOpen.ImageIndex = 1;
			this.btnOpen.ToolTipText = "Open a network chart";
			// 
			// btnSave
			// 
			this.btnSave.ImageIndex = 2;
			this.btnSave.ToolTipText = "Save a network chart";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// btnPrintPreview
			// 
			this.btnPrintPreview.ImageIndex = 3;
			this.btnPrintPreview.ToolTipText = "Print Preview";
			// 
			// btnPrint
			// 
			this.btnPrint.ImageIndex = 4;
			this.btnPrint.ToolTipText = "Print";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// btnWithArrow
			// 
			this.btnWithArrow.ImageIndex = 5;
			this.btnWithArrow.Pushed = true;
			this.btnWithArrow.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.btnWithArrow.ToolTipText = "Edge with direction";
			// 
			// btnSelect
			// 
			this.btnSelect.ImageIndex = 8;
			this.btnSelect.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.btnSelect.ToolTipText = "select an apex or an edge";
			// 
			// btnDrawApex
			// 
			this.btnDrawApex.ImageIndex = 9;
			this.btnDrawApex.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.btnDrawApex.ToolTipText = "Create an apex";
			// 
			// btnDrawLine
			// 
			this.btnDrawLine.ImageIndex = 10;
			this.btnDrawLine.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.btnDrawLine.ToolTipText = "Create an edge";
			// 
			// btnMoveApex
			// 
			this.btnMoveApex.ImageIndex = 16;
			this.btnMoveApex.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.btnMoveApex.ToolTipText = "Move an apex";
			// 
			// btnDrawRemove
			// 
			this.btnDrawRemove.ImageIndex = 11;
			this.btnDrawRemove.ToolTipText = "Remove the selected apex or edge";
			// 
			// btnStartApex
			// 
			this.btnStartApex.ImageIndex = 13;
			this.btnStartApex.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.btnStartApex.ToolTipText = "set start apex";
			// 
			// btnEndApex
			// 
			this.btnEndApex.ImageIndex = 14;
			this.btnEndApex.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.btnEndApex.ToolTipText = "set end apex";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// btnShowApexString
			// 
			this.btnShowApexString.ImageIndex = 6;
			this.btnShowApexString.Pushed = true;
			this.btnShowApexString.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.btnShowApexString.ToolTipText = "display Apex numbers";
			// 
			// btnShowEdgeString
			// 
			this.btnShowEdgeString.ImageIndex = 17;
			this.btnShowEdgeString.Pushed = true;
			this.btnShowEdgeString.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.btnShowEdgeString.ToolTipText = "Display Edge Weight";
			// 
			// btnShowResult
			// 
			this.btnShowResult.ImageIndex = 7;
			this.btnShowResult.Pushed = true;
			this.btnShowResult.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.btnShowResult.ToolTipText = "display the result of calculation";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// btnHelp
			// 
			this.btnHelp.ImageIndex = 15;
			this.btnHelp.ToolTipText = "help";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuShortCut,
																						 this.menuKeyRoad});
			// 
			// menuShortCut
			// 
			this.menuShortCut.Checked = true;
			this.menuShortCut.Index = 0;
			this.menuShortCut.RadioCheck = true;
			this.menuShortCut.Text = "&Short Cut";
			// 
			// menuKeyRoad
			// 
			this.menuKeyRoad.Index = 1;
			this.menuKeyRoad.RadioCheck = true;
			this.menuKeyRoad.Text = "&Key Road";
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 459);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.statusBarPanel1,
																						  this.statusBarPanel2,
																						  this.statusBarPanel3});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(728, 22);
			this.statusBar1.TabIndex = 1;
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel1.Text = "Ready";
			this.statusBarPanel1.Width = 312;
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 300;
			// 
			// statusBarPanel3
			// 
			this.statusBarPanel3.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.statusBarPanel3.Text = "statusBarPanel3";
			// 
			// panelData
			// 
			this.panelData.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.panelDataCenter,
																					this.splitter2,
																					this.panelResult});
			this.panelData.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelData.Location = new System.Drawing.Point(0, 28);
			this.panelData.Name = "panelData";
			this.panelData.Size = new System.Drawing.Size(248, 431);
			this.panelData.TabIndex = 2;
			// 
			// panelDataCenter
			// 
			this.panelDataCenter.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.panelDataEdge,
																						  this.splitter3,
																						  this.panelDataApex});
			this.panelDataCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDataCenter.Location = new System.Drawing.Point(0, 0);
			this.panelDataCenter.Name = "panelDataCenter";
			this.panelDataCenter.Size = new System.Drawing.Size(248, 332);
			this.panelDataCenter.TabIndex = 2;
			// 
			// panelDataEdge
			// 
			this.panelDataEdge.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.gridEdges});
			this.panelDataEdge.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDataEdge.Location = new System.Drawing.Point(0, 131);
			this.panelDataEdge.Name = "panelDataEdge";
			this.panelDataEdge.Size = new System.Drawing.Size(248, 201);
			this.panelDataEdge.TabIndex = 2;
			// 
			// gridEdges
			// 
			this.gridEdges.AllowSorting = false;
			this.gridEdges.CaptionText = "Edges";
			this.gridEdges.DataMember = "";
			this.gridEdges.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridEdges.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.gridEdges.Location = new System.Drawing.Point(0, 0);
			this.gridEdges.Name = "gridEdges";
			this.gridEdges.Size = new System.Drawing.Size(248, 201);
			this.gridEdges.TabIndex = 0;
			// 
			// splitter3
			// 
			this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter3.Location = new System.Drawing.Point(0, 128);
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size(248, 3);
			this.splitter3.TabIndex = 1;
			this.splitter3.TabStop = false;
			// 
			// panelDataApex
			// 
			this.panelDataApex.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.gridApexes});
			this.panelDataApex.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDataApex.Location = new System.Drawing.Point(0, 0);
			this.panelDataApex.Name = "panelDataApex";
			this.panelDataApex.Size = new System.Drawing.Size(248, 128);
			this.panelDataApex.TabIndex = 0;
			// 
			// gridApexes
			// 
			this.gridApexes.AllowSorting = false;
			this.gridApexes.CaptionText = "Apexes";
			this.gridApexes.DataMember = "";
			this.gridApexes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridApexes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.gridApexes.Location = new System.Drawing.Point(0, 0);
			this.gridApexes.Name = "gridApexes";
			this.gridApexes.Size = new System.Drawing.Size(248, 128);
			this.gridApexes.TabIndex = 0;
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter2.Location = new System.Drawing.Point(0, 332);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(248, 3);
			this.splitter2.TabIndex = 1;
			this.splitter2.TabStop = false;
			// 
			// panelResult
			// 
			this.panelResult.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.txtResult});
			this.panelResult.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelResult.Location = new System.Drawing.Point(0, 335);
			this.panelResult.Name = "panelResult";
			this.panelResult.Size = new System.Drawing.Size(248, 96);
			this.panelResult.TabIndex = 0;
			// 
			// txtResult
			// 
			this.txtResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtResult.Location = new System.Drawing.Point(0, 0);
			this.txtResult.Multiline = true;
			this.txtResult.Name = "txtResult";
			this.txtResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtResult.Size = new System.Drawing.Size(248, 96);
			this.txtResult.TabIndex = 0;
			this.txtResult.Text = "";
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(248, 28);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 431);
			this.splitter1.TabIndex = 3;
			this.splitter1.TabStop = false;
			// 
			// panelCenter
			// 
			this.panelCenter.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.panelPicture,
																					  this.panelY,
																					  this.panelX});
			this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCenter.Location = new System.Drawing.Point(251, 28);
			this.panelCenter.Name = "panelCenter";
			this.panelCenter.Size = new System.Drawing.Size(477, 431);
			this.panelCenter.TabIndex = 4;
			// 
			// panelPicture
			// 
			this.panelPicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelPicture.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.pictureBox1});
			this.panelPicture.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelPicture.Location = new System.Drawing.Point(0, 0);
			this.panelPicture.Name = "panelPicture";
			this.panelPicture.Size = new System.Drawing.Size(461, 415);
			this.panelPicture.TabIndex = 2;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(456, 408);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			// 
			// panelY
			// 
			this.panelY.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.ScrollBarY});
			this.panelY.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelY.Location = new System.Drawing.Point(461, 0);
			this.panelY.Name = "panelY";
			this.panelY.Size = new System.Drawing.Size(16, 415);
			this.panelY.TabIndex = 1;
			// 
			// ScrollBarY
			// 
			this.ScrollBarY.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ScrollBarY.Location = new System.Drawing.Point(0, 0);
			this.ScrollBarY.Name = "ScrollBarY";
			this.ScrollBarY.Size = new System.Drawing.Size(16, 415);
			this.ScrollBarY.TabIndex = 0;
			this.ScrollBarY.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScrollBarY_Scroll);
			// 
			// panelX
			// 
			this.panelX.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.ScrollBarX,
																				 this.panel2});
			this.panelX.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelX.Location = new System.Drawing.Point(0, 415);
			this.panelX.Name = "panelX";
			this.panelX.Size = new System.Drawing.Size(477, 16);
			this.panelX.TabIndex = 0;
			// 
			// ScrollBarX
			// 
			this.ScrollBarX.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ScrollBarX.Location = new System.Drawing.Point(0, 0);
			this.ScrollBarX.Name = "ScrollBarX";
			this.ScrollBarX.Size = new System.Drawing.Size(461, 16);
			this.ScrollBarX.TabIndex = 1;
			this.ScrollBarX.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScrollBarX_Scroll);
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(461, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(16, 16);
			this.panel2.TabIndex = 0;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "network programming files (*.np)|*.np|all files (*.*)|*.*";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.Filter = "network programming files (*.np)|*.np|all files (*.*)|*.*";
			// 
			// openFileDialog2
			// 
			this.openFileDialog2.Filter = "xml files (*.xml)|*.xml|all files (*.*)|*.*";
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(728, 481);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelCenter,
																		  this.splitter1,
																		  this.panelData,
																		  this.statusBar1,
																		  this.toolBar1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "Network Analyse Expert";
			this.Resize += new System.EventHandler(this.Form1_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
			this.panelData.ResumeLayout(false);
			this.panelDataCenter.ResumeLayout(false);
			this.panelDataEdge.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridEdges)).EndInit();
			this.panelDataApex.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridApexes)).EndInit();
			this.panelResult.ResumeLayout(false);
			this.panelCenter.ResumeLayout(false);
			this.panelPicture.ResumeLayout(false);
			this.panelY.ResumeLayout(false);
			this.panelX.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region --- Entry Point, FORM Methods ---

		/// <summary>
		/// start a new untitled network
		/// </summary>
		private void init()
		{
			data=new NetData(this);
			tempLine=new ArrayList();
			fileName=GetCurrentDirectory()+"\\unknown.xml";
			curEdgeRow=-1;

			// bind the grids to the new tables
			gridApexes.DataSource=data.GetTable("Apexes");
			gridEdges.DataSource=data.GetTable("Edges");

			statusBar1.Panels[0].Text=fileName;
		}

		/// <summary>
		/// Main routine,program enter point
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}

		/// <summary>
		/// set the width and height of picture control
		/// </summary>
		public void setPictureSize(int w,int h)
		{
			pictureBox1.Width=w;
			pictureBox1.Height=h;
			setScrollBarSize();

			// save the width and height in data
			data.Width=w;
			data.Height=h;
			data.Modified=true; // mark as modified
		}

		/// <summary>
		/// get the width of the picture control
		/// </summary>
		public int PictureWidth
		{
			get{ return pictureBox1.Width;}
		}

		/// <summary>
		/// get the height of the picture control
		/// </summary>
		public int PictureHeight
		{
			get{return pictureBox1.Height;}
		}

		/// <summary>
		/// clear the result shown
		/// </summary>
		public void ClearResult()
		{
			statusBar1.Panels[1].Text="Ready";
			txtResult.Clear();
		}

		/// <summary>
		/// Set the default size of horizonal and vertical scroll content 
		/// </summary>
		private void setScrollBarSize()
		{
			ScrollBarX.Minimum=0;
			ScrollBarY.Minimum=0;
  
			if (pictureBox1.Width-panelPicture.Width>0)
			{
				ScrollBarX.Maximum=pictureBox1.Width-panelPicture.Width;
			}
			else
			{
				// a picture that fits the panel gives no range of its own
				ScrollBarX.Maximum=0;
			}
			// The width of the other scroll bar is added so that the last strip of the picture,
			// hidden behind that bar, can still be scrolled into view.
			ScrollBarX.Maximum += ScrollBarY.Width;

			// The page step is one tenth of the range and the line step one twentieth. LargeChange
			// is then added to Maximum because a scroll bar's Value tops out at Maximum -
			// LargeChange + 1. For example, a picture 1000 wide in a 461-wide panel with a 16-wide
			// bar gives Maximum 539+16 = 555, LargeChange 55, SmallChange 27, and a final Maximum
			// of 610.
			ScrollBarX.LargeChange=ScrollBarX.Maximum/10;
			ScrollBarX.SmallChange=ScrollBarX.Maximum/20;
			ScrollBarX.Maximum += ScrollBarX.LargeChange;
  
			if (pictureBox1.Height-panelPicture.Height>0)
			{
				ScrollBarY.Maximum=pictureBox1.Height-panelPicture.Height;
			}
			else
			{
				ScrollBarY.Maximum=0;
			}
			ScrollBarY.Maximum +=ScrollBarX.Height;

			ScrollBarY.LargeChange=ScrollBarY.Maximum/10;
			ScrollBarY.SmallChange=ScrollBarY.Maximum/20;
			ScrollBarY.Maximum +=ScrollBarY.LargeChange;
		}

		/// <summary>
		/// handle the scroll event on vertical scroll bar
		/// </summary>
		private void ScrollBarY_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// The picture is moved up by the scroll value, which makes the panel act as a viewport
			// onto it.
			pictureBox1.Top =-ScrollBarY.Value;
		}

		/// <summary>
		/// handle the scroll event on horizontal scroll bar 
		/// </summary>
		private void ScrollBarX_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{                                                 
			pictureBox1.Left=-ScrollBarX.Value;
		}
		
		/// <summary>
		/// redraw the chart 
		/// </summary>
		private void Draw(Graphics gc)
		{
			data.gc=gc;
			data.DrawAllEdges();
			data.DrawAllApexes();
			if (data.Calculated)
			{
				data.DrawResult();
			}
		}
		
		/// <summary>
		/// handle the Paint event
		/// </summary>
		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The screen view draws at full canvas size with no offset, unlike printing, which
			// draws one page slice at a time.
			data.SetDrawRange(0,0,pictureBox1.Width,pictureBox1.Height,0,0);
			Graphics gc=e.Graphics;
			DrawTempPoints(gc,Pens.HotPink);
			// draw a pink line from the last click point to the current mouse point
			if (tempLine.Count>0)
			{
				// The rubber-band line follows the mouse from the last click while an edge is
				// being drawn.
				gc.DrawLine(Pens.HotPink,(Point)tempLine[tempLine.Count-1],curMousePos);
			}
			Draw(e.Graphics);

			// draw two green lines
			if (btnDrawApex.Pushed || btnMoveApex.Pushed || btnDrawLine.Pushed)
			{
				gc.DrawLine(Pens.Green,0,curMousePos.Y,pictureBox1.Width,curMousePos.Y);
				gc.DrawLine(Pens.Green,curMousePos.X,0,curMousePos.X,pictureBox1.Height);
			}
		}
		
		/// <summary>
		/// draw tempLine, the points that have been clicked, but not all apexes clicked yet
		/// drawing in pink
		/// </summary>
		/// <param name="gc"></param>
		private void DrawTempPoints(Graphics gc,Pen pen)
		{
			for (int i=0;i<tempLine.Count-1;i++)
			{
				gc.DrawLine(pen,(Point)tempLine[i],(Point)tempLine[i+1]);
			}			
		}
		
		/// <summary>
		/// handle Resize event
		/// </summary>
		private void Form1_Resize(object sender, System.EventArgs e)
		{
			setScrollBarSize();
		}
		
		/// <summary>
		/// handle button click event
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// create a new network chart
			if (e.Button==btnNew)
			{
				menuNew_Click(sender,e);
				return;
			}

			// open a network chart
			if (e.Button==btnOpen)
			{
				menuOpen_Click(sender,e);
				return;
			}

			// save a network chart
			if (e.Button==btnSave)
			{
				menuSave_Click(sender,e);
				return;
			}

			// print preview
			if (e.Button==btnPrintPreview)
			{
				menuPrintPreview_Click(sender,e);
				return;
			}

			// print
			if (e.Button==btnPrint)
			{
				menuPrint_Click(sender,e);
				return;
			}

			// help
			if (e.Button==btnHelp)
			{
				menuHelpContent_Click(sender,e);
				return ;
			}

			// edges with arrows
			if (e.Button==btnWithArrow)
			{
				data.WithArrow=btnWithArrow.Pushed;
				pictureBox1.Invalidate();
			}
			// diaplay apex string
			else if (e.Button==btnShowApexString)
			{
				data.ShowApexString=btnShowApexString.Pushed;
				pictureBox1.Invalidate();
			}
			// display edge string
			else if (e.Button==btnShowEdgeString)
			{
				data.ShowEdgeString=btnShowEdgeString.Pushed;
				pictureBox1.Invalidate();
			}
			// display result
			else if (e.Button==btnShowResult)
			{
				data.ShowResult=btnShowResult.Pushed;
				pictureBox1.Invalidate();
			}
			// select state
			else if (e.Button==btnSelect)
			{
				btnDrawApex.Pushed=false;
				btnMoveApex.Pushed=false;
				btnDrawLine.Pushed=false;
				btnStartApex.Pushed=false;
				btnEndApex.Pushed=false;
			}
			// create an apex
			else if (e.Button==btnDrawApex)
			{
				btnSelect.Pushed=false;
				btnMoveApex.Pushed=false;
				btnDrawLine.Pushed=false;
				btnStartApex.Pushed=false;
				btnEndApex.Pushed=false;
			}
			// move an apex
			else if(e.Button==btnMoveApex)
			{
				btnSelect.Pushed=false;
				btnDrawApex.Pushed=false;
				btnDrawLine.Pushed=false;
				btnStartApex.Pushed=false;
				btnEndApex.Pushed=false;
			}
			// create an edge
			else if (e.Button==btnDrawLine)
			{
				btnSelect.Pushed=false;
				btnDrawApex.Pushed=false;
				btnMoveApex.Pushed=false;
				btnStartApex.Pushed=false;
				btnEndApex.Pushed=false;
			}
			// set starting apex
			else if (e.Button==btnStartApex)
			{
				btnDrawApex.Pushed=false;
				btnSelect.Pushed=false;
				btnMoveApex.Pushed=false;
				btnDrawLine.Pushed=false;
				btnEndApex.Pushed=false;
			}
			// set ending apex
			else if (e.Button==btnEndApex)
			{
				btnDrawApex.Pushed=false;
				btnMoveApex.Pushed=false;
				btnSelect.Pushed=false;
				btnDrawLine.Pushed=false;
				btnStartApex.Pushed=false;
			}
			// delete an arc or an apex
			else if (btnSelect.Pushed && e.Button==btnDrawRemove)
			{
				// Mono's DataGrid keeps the number of its current row when that row is deleted, and
				// setting CurrentRowIndex later repaints the row that is gone; so both grids go to
				// their first row, which stays while any row does (an empty grid takes none).
				if (data.ApexCount>0)
					gridApexes.CurrentRowIndex=0;
				if (data.EdgeCount>0)
					gridEdges.CurrentRowIndex=0;
				// if only single apex is selected, remove it
				if (data.CurApexS>0 && data.CurApexT==0) 
				{
					data.RemoveApexByApexID(data.CurApexS);
					// clean related start,end,current apex
					if (data.StartApexID==data.CurApexS)
					{
						data.StartApexID=0;
					}
					data.CurApexS=0;
					pictureBox1.Invalidate();
				}
				// if an apex and one of its adjacent apexs are selected, 
				// remove the edge between them
				// destroy all path to which the selected edge belongs.
				else if (data.CurApexS>0 && data.CurApexT>0)
				{
					data.RemoveEdgeByApexID(data.CurApexS,data.CurApexT);
					if (!data.WithArrow)
					{
						data.RemoveEdgeByApexID(data.CurApexT,data.CurApexS);
					}
					data.CurApexS=0;
					data.CurApexT=0;
					pictureBox1.Invalidate();
				}
			}

			// set draw cursor using draw-apex cursor
			if (btnDrawApex.Pushed)
			{
				// The cursor files must sit next to the executable. Otherwise the Cursor
				// constructor fails when the tool is chosen.
				pictureBox1.Cursor=new Cursor(GetCurrentDirectory()+"\\DrawApex.cur");
				data.pushedButton=PushedButton.btnApex;
				return;
			}
			// set draw cursor using move-apex cursor
			else if (btnMoveApex.Pushed)
			{
				pictureBox1.Cursor=new Cursor(GetCurrentDirectory()+"\\MoveApex.cur");
				data.pushedButton=PushedButton.btnMoveApex;
				return ;
			}
			// set draw cursor using draw-edge cursor
			else if (btnDrawLine.Pushed)
			{
			
				pictureBox1.Cursor=new Cursor(GetCurrentDirectory()+"\\DrawLine.cur");
				data.pushedButton=PushedButton.btnEdge;
				return ;
			}
			// set draw cursor using selection mode
			else if (btnSelect.Pushed)
			{
				pictureBox1.Cursor=Cursors.Hand;
				data.pushedButton=PushedButton.btnSelect;
				return ;
			}
            // set draw cursor using draw-start-apex cursor
			else if (btnStartApex.Pushed)
			{
				pictureBox1.Cursor=new Cursor(GetCurrentDirectory()+"\\StartApex.cur");
				data.pushedButton=PushedButton.btnStartApex;
				return ;
			}
			// set draw cursor using draw-end-apex cursor
			else if(btnEndApex.Pushed)
			{
				pictureBox1.Cursor=new Cursor(GetCurrentDirectory()+"\\EndApex.cur");
				data.pushedButton=PushedButton.btnEndApex;
				return;
			}
			// set default cursor
			else
			{
				pictureBox1.Cursor=Cursors.Default;
				data.pushedButton=PushedButton.none;
			}
		}
		
	
		/// <summary>
		/// handle click event on "exit" menu item
		/// </summary>
		private void menuExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		#endregion

		#region --- Mouse down/move Method ---
		
		/// <summary>
		/// handle mouse down event on picture control
		/// </summary>
		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// clear last click position on mouse right button
			if (MouseButtons.Right==e.Button)
			{
				tempLine.Clear();
				data.CurApexS=0;
				data.CurApexT=0;
				data.ApexIDToMove=0;
				int apexID=data.GetApexIDByCoordinate(e.X,e.Y);
				// if mouse right click on start Apex, reset start apex to 0
				if(apexID>0 && apexID==data.StartApexID
					&& (btnSelect.Pushed || btnStartApex.Pushed))
				{
					data.StartApexID=0;
				}
				// otherwise, if mouse right click on end Apex, reset end apex to 0
				else if (apexID>0 && apexID==data.EndApexID)
				{
					if (btnSelect.Pushed ||btnEndApex.Pushed)
					{
						data.EndApexID=0;
					}
				}
				pictureBox1.Invalidate();
				return ;
			}
			// select an apex
			else if (btnSelect.Pushed 
				&&(MouseButtons.Left==e.Button))
			{
				int apexID=data.GetApexIDByCoordinate(e.X,e.Y);
				if (apexID>0)
				{
					// if 1 is clicked, then select 2, 
					// if the edge does not exist, only select the 2nd apex
					if (data.CurApexS>0)
					{
						int edgeIndex=data.GetEdgeIndexByApexID(data.CurApexS,apexID);
						if (edgeIndex!=-1)
						{
							data.CurApexT=apexID;
							gridEdges.CurrentRowIndex=edgeIndex;
						}
						else
						{
							data.CurApexS=apexID;
							data.CurApexT=0;
							gridApexes.CurrentRowIndex=data.GetApexIndexByApexID(apexID);
						}
					}
					else
					{
						data.CurApexS=apexID;
						gridApexes.CurrentRowIndex=data.GetApexIndexByApexID(apexID);
					}
				}
				pictureBox1.Invalidate();
				return ;
			}	
			// create an apex
			else if (btnDrawApex.Pushed && (MouseButtons.Left==e.Button))
			{
				tempLine.Clear();
				data.AddApexByCoordinate(e.X,e.Y);
				data.CurApexS=0;
				data.CurApexT=0;
				data.ApexIDToMove=0;
				pictureBox1.Invalidate();
				return ;
			}
			// move an apex 
			else if(btnMoveApex.Pushed && (MouseButtons.Left==e.Button))
			{
				int apexID_move=data.GetApexIDByCoordinate(e.X,e.Y);
				// Moving takes two clicks: the first on an apex picks it, and the second in empty
				// space places it. A second click on another apex picks that apex instead.
				if (apexID_move<=0
					&& data.ApexIDToMove>0)
				{
					data.SetApexByApexID(data.ApexIDToMove,e.X,e.Y);
					data.ApexIDToMove=0;
				}
				else if (apexID_move>0)
				{
					data.ApexIDToMove=apexID_move;
				}
				data.CurApexS=0;
				data.CurApexT=0;

				pictureBox1.Invalidate();
				return ;
			}
            // create an edge
 			else if (btnDrawLine.Pushed && (MouseButtons.Left==e.Button))
			{
				data.CurApexS=0;
				data.CurApexT=0;
				data.ApexIDToMove=0;
				int apexID_draw=data.GetApexIDByCoordinate(e.X,e.Y);
				//if no line drawn yet and draw in an apex
				if (tempLine.Count==0 && apexID_draw>=0)
				{
					tempLine.Add(new Point(e.X,e.Y));
				}
				// if some lines have been drawn and draw not in an apex
				// add an intermediate point to the line
				else if (tempLine.Count>0 && apexID_draw==-1)
				{
					tempLine.Add(new Point(e.X,e.Y));
				}
				// if some lines have been drawn and draw in an apex 
				// and not in the same apex as the startting point
				// create a new arc 
				else if (tempLine.Count>0 && apexID_draw>=0)
				{
					tempLine.Add(new Point(e.X,e.Y));

					int line_X1=((Point)tempLine[0]).X;
					int line_Y1=((Point)tempLine[0]).Y;
					int line_X2=((Point)tempLine[tempLine.Count-1]).X;
					int line_Y2=((Point)tempLine[tempLine.Count-1]).Y;
					int line_ApexS_ID=data.GetApexIDByCoordinate(line_X1,line_Y1);
					int line_ApexT_ID=data.GetApexIDByCoordinate(line_X2,line_Y2);
					// if the connection does not exist yet, and does not end on its start apex
					if (line_ApexS_ID!=line_ApexT_ID
						&& data.GetEdgeIndexByApexID(line_ApexS_ID,line_ApexT_ID)==-1)
					{
						// create line apexs as assigned, as well as drawpointes
						int ind=data.AddEdgeByApexID(line_ApexS_ID,line_ApexT_ID,0);
						// tempLine.Count-2 consists of the line's drawpoints
						Point[] drawpoints1=new Point[tempLine.Count-2];
						for (int i=1;i<tempLine.Count-1;i++)
						{
							drawpoints1[i-1].X=((Point)tempLine[i]).X;
							drawpoints1[i-1].Y=((Point)tempLine[i]).Y;
						}
						// add drawpoints to the first arc
						data.AddPoints(ind,drawpoints1);
						
						// if without direction, add the reversed arc
						// draw the second arc
						if(!data.WithArrow 
							&& data.GetEdgeIndexByApexID(line_ApexT_ID,line_ApexS_ID)==-1)
						{
							ind=data.AddEdgeByApexID(line_ApexT_ID,line_ApexS_ID,0);
							// tempLine.Count-2 pairs form the line's drawpoints
							Point[] drawpoints2=new Point[tempLine.Count-2];
							// The second arc runs the opposite way, so its intermediate points are
							// taken in reverse. With 4 clicks, points 2 and 1 become entries 0 and
							// 1.
							for (int i=tempLine.Count-2;i>0;i--)
							{
								drawpoints2[tempLine.Count-2-i].X=((Point)tempLine[i]).X;
								drawpoints2[tempLine.Count-2-i].Y=((Point)tempLine[i]).Y;
							}
							// add drawpoints to the second arc
							data.AddPoints(ind,drawpoints2);
						}
					}
					// end 
					tempLine.Clear();
				}
				pictureBox1.Invalidate();
				return ;
			}
			// set start apex
			else if (btnStartApex.Pushed && (MouseButtons.Left==e.Button))
			{
				data.ApexIDToMove=0;
				int start_ApexID=data.GetApexIDByCoordinate(e.X,e.Y);
				if (start_ApexID>0)
				{
					data.StartApexID=start_ApexID;
				}
				pictureBox1.Invalidate();
				return ;
			}
			//set end apex
			else if (btnEndApex.Pushed && (MouseButtons.Left==e.Button))
			{
				data.ApexIDToMove=0;
				int end_ApexID=data.GetApexIDByCoordinate(e.X,e.Y);
				// The end apex may not coincide with the start apex.
				if (end_ApexID>0 && end_ApexID!=data.StartApexID)
				{
					data.EndApexID=end_ApexID;
				}
				pictureBox1.Invalidate();
				return;
			}
		}
		

		/// <summary>
		/// handle click event on "Background Set" meun 
		/// </summary>
		private void menuBackgroundSet_Click(object sender, System.EventArgs e)
		{
			// set background from image file
			if (DialogResult.OK==openFileDialog1.ShowDialog(this))
			{
				Image old=pictureBox1.Image;
				pictureBox1.Image =System.Drawing.Image.FromFile(openFileDialog1.FileName);
				// the image replaced lets its file go
				if (old!=null)
					old.Dispose();
				
				// reset the picture size
				setPictureSize(pictureBox1.Image.Width,pictureBox1.Image.Height);
			}
		}

		/// <summary>
		/// handle click event on "Background Unset" meun
		/// </summary>
		private void menuBackgroundUnset_Click(object sender, System.EventArgs e)
		{
			Image old=pictureBox1.Image;
			pictureBox1.Image=null;
			if (old!=null)
				old.Dispose();
		}
		
		/// <summary>
		/// handle mouse move event on the picture control
		/// </summary>
		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			curMousePos.X=e.X;
			curMousePos.Y=e.Y;
			pictureBox1.Invalidate();
			
			statusBar1.Panels[2].Text=e.X.ToString()+", "+e.Y.ToString();
		}
		
		/// <summary>
		/// handle click event on "Size" menu item
		/// </summary>
		private void menuSize_Click(object sender, System.EventArgs e)
		{
			frmPictureSize frm=new frmPictureSize();
			frm.ShowDialog(this);
		}
		
		#endregion

		#region --- Run Method ---
		/// <summary>
		/// handle Click event on "Is Connected ?" menu item
		/// </summary>
		private void menuCheckConnect_Click(object sender, System.EventArgs e)
		{
			if (!InitCheck())
			{
				return ;
			}
			MessageBox.Show("The network is connected");
		}

		/// <summary>
		/// initializa check command 
		/// </summary>
		/// <returns></returns>
		private bool InitCheck()
		{
			// if it is expired, no actions can be taken
			if (IsExpire())
			{
				MessageBox.Show("This trial version is expired, please contact sales@vendor.example to purchase it");
				return false;
			}

			// if it contains no apex
			if (data.ApexCount==0)
			{
				MessageBox.Show("Please define network first");
				return false;
			}

			// network must be connected
			if (!data.IsConnected())
			{
				MessageBox.Show("The network is NOT connected. (This software only analyse connected network");
				return false;
			}
			return true;
		}

		/// <summary>
		///  handle Click event on "Is Euler Graph ?"
		/// </summary>
		private void menuCheckEuler_Click(object sender, System.EventArgs e)
		{
			// if it is not connected, or contains no apex
			if (!InitCheck())
				return ;
			if (data.IsEuler())
			{
				MessageBox.Show("The network is Euler chart");
				return;
			}
			MessageBox.Show("The network is NOT Euler chart");
		}
		
		/// <summary>
		/// handle Click event on "Tree" menu item
		/// </summary>
		private void menuMinGeneratingTree_Click(object sender, System.EventArgs e)
		{
			// if it is not connected, or contains no apex
			if (!InitCheck())
				return ;
			if (data.MinGeneratingTree())
			{
				// redraw tree
				pictureBox1.Invalidate();
				ShowResult();
			}
		}		
		/// <summary>
		/// show result in statusbar and textbox
		/// </summary>
		private void ShowResult()
		{	
			// display result
			if (data.Calculated)
			{
				statusBar1.Panels[1].Text=ConvertDataType();
				ShowResultInTextBox();
			}
		}
		/// <summary>
		/// convert result type into string
		/// </summary>
		/// <returns></returns>
		private string ConvertDataType()
		{
			// convert result type into strings
			if (data.ResultType==NPResultType.MinRoad)
			{
				return "Shortest Path";
			}
			else if (data.ResultType==NPResultType.StartTime)
			{
				return "Critical Path";
			}
			else if (data.ResultType==NPResultType.MinRoadLength)
			{
				return "The shortest path length from the source apex to any other apex";
			}
			else if (data.ResultType==NPResultType.MinGeneratingTree)
			{
				return "Smallest Born Tree";
			}
			else if (data.ResultType==NPResultType.GetMaxFlow)
			{
				return "Biggest Flow / Smallest Shear";
			}
			else
			{
				return "Unknown";
			}
		}
		/// <summary>
		/// show result in textbox
		/// </summary>
		private void ShowResultInTextBox()
		{	
			// display result
			string txt=ConvertDataType()+"\r\n\r\n";
			if (data.ResultType==NPResultType.MinRoad
				|| data.ResultType==NPResultType.GetMaxFlow
				|| data.ResultType==NPResultType.MinGeneratingTree
				|| data.ResultType==NPResultType.StartTime)
			{
				txt=txt+"Result is : "+data.ResultValue1+"\r\n";				
				if(data.ResultType==NPResultType.GetMaxFlow)
				{
					txt=txt+"(Src,Dest,Flow) of each Edge is :\r\n";
				}
				else
				{
					txt=txt+"The road is : \r\n";
				}
				txt=txt+data.ResultEdges1ToString();
			}
			else if (data.ResultType==NPResultType.MinRoadLength)
			{
				txt=txt+"(ApexID, EarliestTime) for each apex is : \r\n";
				txt=txt+data.ResultApexToString();
			}

			if (data.ResultType==NPResultType.GetMaxFlow)
			{
				txt=txt+"\r\n(Src,Dest,Flow) of each Edge in the shears is\r\n";
				txt=txt+data.ResultEdges2ToString();
			}
			else if(data.ResultType==NPResultType.StartTime)
			{
				txt=txt+"\r\n(ApexID, EarliestTime, LatestTime) for each apex is : \r\n";
				txt=txt+data.ResultApexToString();
			}
            
			txtResult.Text=txt;
		}

		/// <summary>
		/// handle click event on Min Road
		/// </summary>
		private void menuMinRoad_Click(object sender, System.EventArgs e)
		{
			// if it is not connected, or contains no apex
			if(!InitCheck())
				return ;
			
			// start and end apex must be seleced first
			if (!data.StartApexIsValid()||!data.EndApexIsValid())
			{
				MessageBox.Show("Please define Start Apex and End Apex First");
				return ;
			}

			// get min road
			try
			{
				data.MinRoad();
			}
			catch(Exception ex)
			{				
				MessageBox.Show(ex.Message);
				return ;
			}
			pictureBox1.Invalidate();
			ShowResult();
		}
		
		/// <summary>
		/// handle click event on Max Flow menu item
		/// </summary>
		private void menuMaxFlow_Click(object sender, System.EventArgs e)
		{
			// if it is not connected, or contains no apex
			if (!InitCheck())
				return ;
			// start and end apex must be seleced first
			if (!data.StartApexIsValid()||!data.EndApexIsValid())
			{
				MessageBox.Show("Please define Start Apex and End Apex First");
				return ;
			}
			// get flow
			data.GetMaxFlow();
			
			pictureBox1.Invalidate();
			ShowResult();
		}
				
		/// <summary>
		/// handle click event on "Critical Path" menu item
		/// </summary>
		private void menuStartTime_Click(object sender, System.EventArgs e)
		{
			// if it is not connected, or contains no apex
			if (!InitCheck())
				return ;

			// start and end apex must be seleced first
			if (!data.StartApexIsValid()||!data.EndApexIsValid())
			{
				MessageBox.Show("Please define Start Apex and End Apex First");
				return ;
			}
			// calculate critical path
			if (data.StartTime())
			{
				pictureBox1.Invalidate();
				ShowResult();
				return;
			}
			MessageBox.Show("This command can only be used in directory graphics without loop");
		}
		
		/// <summary>
		/// handle click event on "Min Road Length" menu item
		/// </summary>
		private void menuMinRoadLength_Click(object sender, System.EventArgs e)
		{
			// if it is not connected, or contains no apex
			if (!InitCheck())
				return ;
			
			// start apex must be seleced first
			if (!data.StartApexIsValid())
			{
				MessageBox.Show("Please define Start Apex First");
				return;
			}
			
			// get min road length
			try
			{
				data.MinRoadLength();
			}
			catch(Exception ex)
			{				
				MessageBox.Show(ex.Message);
				return ;
			}
			pictureBox1.Invalidate();
			ShowResult();
		}

		#endregion

		#region --- Menu Functions ---
		/// <summary>
		/// handle click event on "Save" menu item
		/// </summary>
		private void menuSave_Click(object sender, System.EventArgs e)
		{
			// The untitled path is taken as meaning no file has been chosen yet, so Save asks for
			// a name in that case.
			if (fileName==GetCurrentDirectory()+"\\unknown.xml")
			{
				DialogResult ret=saveFileDialog1.ShowDialog(this);
				if (ret==DialogResult.OK)
				{
					SaveAs(saveFileDialog1.FileName);
				}
			}
			else
			{
				SaveAs(fileName);
			}
		}

		/// <summary>
		/// handle click event on "Save as" menu item
		/// </summary>
		private void menuSaveAs_Click(object sender, System.EventArgs e)
		{
			DialogResult ret=saveFileDialog1.ShowDialog(this);
			if (ret==DialogResult.OK)
			{
				SaveAs(saveFileDialog1.FileName);
			}
		}
		
		/// <summary>
		/// save as a file
		/// </summary>
		/// <param name="fileName"></param>
		private void SaveAs(string fileName)
		{
			// The canvas size is copied into data so that it is saved and restored on open.
			data.Width=pictureBox1.Width;
			data.Height=pictureBox1.Height;

			data.Save(fileName);
			this.fileName=fileName;

			statusBar1.Panels[0].Text=fileName;
		}

		/// <summary>
		/// Get current directory
		/// </summary>
		/// <returns></returns>
		private string GetCurrentDirectory()
		{
			string path=System.Windows.Forms.Application.ExecutablePath;
			int pos=path.LastIndexOf(Path.DirectorySeparatorChar);			
			return path.Substring(0,pos);
		}

		/// <summary>
		/// handle click event on "Open" menu item
		/// </summary>
		private void menuOpen_Click(object sender, System.EventArgs e)
		{
			// if data has been changed, then ask for save
			DialogResult ret;
			if (data.Modified)
			{
			 	ret=MessageBox.Show(this,"Data is modified, do you want to save it ?",
							"Save it ?",MessageBoxButtons.YesNoCancel);
				if (ret==DialogResult.Yes)
				{
					// Choosing Yes saves and returns without opening, so the user must open again
					// after saving. No goes on to open and discards changes; Cancel keeps them.
					menuSave_Click(sender,e);
					return ;
				}
				else if (ret==DialogResult.Cancel)
				{
					return ;
				}
			}
			// open file 
			ret=openFileDialog1.ShowDialog(this);
			if (ret==DialogResult.OK)
			{
				try
				{
					// set cursor
					this.Cursor=Cursors.WaitCursor;

					// The grids are unbound before loading so that they do not track tables that
					// Open replaces.
					gridApexes.DataSource=null;
					gridEdges.DataSource=null;

					// open the file and read to dataset
					data.Open(openFileDialog1.FileName); 

					// set grid data source
					gridApexes.DataSource=data.GetTable("Apexes");
					gridEdges.DataSource=data.GetTable("Edges");

					// reset button state
					if (data.pushedButton==PushedButton.btnSelect)
					{
						btnSelect.Pushed=true;
					}
					else if (data.pushedButton==PushedButton.btnApex)
					{
						btnDrawApex.Pushed=true;
					}
					else if (data.pushedButton==PushedButton.btnMoveApex)
					{
						btnMoveApex.Pushed=true;
					}
					else if(data.pushedButton==PushedButton.btnEdge)
					{
						btnDrawLine.Pushed=true;
					}
					else if (data.pushedButton==PushedButton.btnStartApex)
					{
						btnStartApex.Pushed=true;
					}
					else if (data.pushedButton==PushedButton.btnEndApex)
					{
						btnEndApex.Pushed=true;
					}

					if (data.WithArrow)
					{
						btnWithArrow.Pushed=true;
					}
					else
					{
						btnWithArrow.Pushed=false;
					}
					
					if (data.ShowEdgeString)
					{
						btnShowEdgeString.Pushed=true;
					}
					else
					{
						btnShowEdgeString.Pushed=false;
					}

					if (data.ShowApexString)
					{
						btnShowApexString.Pushed=true;
					}
					else
					{
						btnShowApexString.Pushed=false;
					}
					
					if (data.ShowResult)
					{
						btnShowResult.Pushed=true;
					}
					else
					{
						btnShowResult.Pushed=false;
					}
					
					// display file name
					fileName=openFileDialog1.FileName;
					statusBar1.Panels[0].Text=fileName;
					// display size
					pictureBox1.Width=data.Width;
					pictureBox1.Height=data.Height;
					setScrollBarSize();
					pictureBox1.Invalidate();

					// show the result
					ShowResult();
					
				}
				catch (Exception ex)
				{
					// the network in hand is kept, so the grids go back to its tables
					gridApexes.DataSource=data.GetTable("Apexes");
					gridEdges.DataSource=data.GetTable("Edges");
					MessageBox.Show(ex.Message);
					// The cursor is also restored in finally, so this line and the finally block
					// both reset it.
					this.Cursor=Cursors.Default;
					return ;
				}
				finally
				{
					// restore default cursor
					this.Cursor=Cursors.Default;
				}
			}
		}

		/// <summary>
		/// handle click event on "New" menu item
		/// </summary>
		private void menuNew_Click(object sender, System.EventArgs e)
		{
			// if data has been changed, then ask for save
			DialogResult ret;
			if (data.Modified)
			{
			 	ret=MessageBox.Show(this,"Data is modified, do you want to save it ?",
					"Save it ?",MessageBoxButtons.YesNoCancel);
				if (ret==DialogResult.Yes)
				{
					menuSave_Click(sender,e);
					return ;
				}
				else if (ret==DialogResult.Cancel)
				{
					// Cancel keeps the network
					return ;
				}
			}

			// reset data
			init();
			
			// redraw
			pictureBox1.Invalidate();
		}

		/// <summary>
		/// Print Page event handler ,called when printing.
		/// </summary>
		private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// get the size of graphics
			Rectangle rc=data.GetGraphicFrame();
			// The frame is padded by 10 units on every side so that apexes on the border are not
			// clipped at the page edge.
			rc.X-=10;
			rc.Y-=10;
			rc.Width+=20;
			rc.Height+=20;

			// Integer division plus one always gives at least one page per direction. For example,
			// a frame 1500 high on a 900-high margin gives 2 rows, and one exactly 1800 high gives
			// 3.
			int rowPages=rc.Height/e.MarginBounds.Height+1;
			int colPages=rc.Width/e.MarginBounds.Width+1;

			// set graph range
			data.SetDrawRange(curPageCol*e.MarginBounds.Width,curPageRow*e.MarginBounds.Height,
				e.MarginBounds.Width,e.MarginBounds.Height,e.MarginBounds.Left,e.MarginBounds.Top);

			// Draw the contents 
			Draw(e.Graphics);

			// Pages go left to right, then down. curPageRow and curPageCol persist between calls,
			// and go back to zero after the last page, so that the next print starts at the first
			// page, also from the print button of the preview.
			curPageCol++;
			if (curPageCol>=colPages)
			{
				curPageCol=0;
				curPageRow++;
			}

			if (curPageRow>=rowPages)
			{
				e.HasMorePages=false;
				curPageRow=0;
				curPageCol=0;
			}
			else
			{
				e.HasMorePages=true;
			}
		}

		/// <summary>
		/// handle click event on "Print preview" menu item
		/// </summary>
		private void menuPrintPreview_Click(object sender, System.EventArgs e)
		{
			// These counters are reset here too, for a print that stopped before its last page.
			curPageRow=0;
			curPageCol=0;
			
			PrintPreviewDialog ppd=new PrintPreviewDialog();
			// Mono's PrintPreviewControl gives pd its own preview controller and never puts the old
			// one back, so Print and the next preview would go to this closed preview.
			System.Drawing.Printing.PrintController controller=pd.PrintController;
			ppd.Document=pd;
			try
			{
				ppd.ShowDialog(this);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			pd.PrintController=controller;
		}

		/// <summary>
		/// handle click event on "Print" menu item
		/// </summary>
		private void menuPrint_Click(object sender, System.EventArgs e)
		{
			// set start page
			curPageRow=0;
			curPageCol=0;
			try
			{
				pd.Print();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// handle click event on "Page setup" menu item
		/// </summary>
		private void menuPageSetup_Click(object sender, System.EventArgs e)
		{
			// show page setup dialog
			try
			{
				pageSetupDialog1.ShowDialog(this);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		#endregion		

		#region --- Form property ---
		/// <summary>
		/// handle Closing event
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// if data has been changed, then ask for save
			DialogResult ret;
			if (data.Modified)
			{
			 	ret=MessageBox.Show(this,"Data is modified, do you want to save it ?",
				"Save it ?",MessageBoxButtons.YesNoCancel);
				if (ret==DialogResult.Yes)
				{
					menuSave_Click(sender,e);
				}
				// Cancel, or no file chosen to save to, keeps the window and the network
				e.Cancel=ret!=DialogResult.No && data.Modified;
			}
		}
		#endregion

		#region --- utility method ---
		
		/// <summary>
		/// Before current edge moves from on edge to another, keep the weight same
		/// </summary>
		private void KeepWeightSame(object sender,System.EventArgs e)
		{
			// undirected edge is double directed
			if (!data.WithArrow)	
			{				
				// get curent edgID
				// a row that is gone (edges removed, a smaller file opened) has no weight to copy
				if (curEdgeRow>=0 && curEdgeRow<data.DS.Tables["Edges"].Rows.Count)
				{
					// When the grid's current row changes, curEdgeRow still holds the row just
					// left. Its weight is copied to the reverse edge so that both directions of an
					// undirected link keep one weight.
					int apexSID=Convert.ToInt32(data.DS.Tables["Edges"].Rows[curEdgeRow]["Src"]);
					int apexTID=Convert.ToInt32(data.DS.Tables["Edges"].Rows[curEdgeRow]["Dest"]);
					double weight=Convert.ToDouble(data.DS.Tables["Edges"].Rows[curEdgeRow]["Weight"]);
                    
					// reversed edge
					int reverseEdgeIndex=data.GetEdgeIndexByApexID(apexTID,apexSID);
					if (reverseEdgeIndex>=0)
					{
						data.DS.Tables["Edges"].Rows[reverseEdgeIndex]["Weight"]=weight;
					}
				}
				// The new row is recorded last, so the next change copies from the row being left,
				// not the one being entered.
				curEdgeRow=gridEdges.CurrentRowIndex;               
			}
		}	
		#endregion

		#region --- Help Menu ---

		/// <summary>
		/// "Help"->"about":show frmAbout
		/// </summary>
		private void menuHelpAbout_Click(object sender, System.EventArgs e)
		{
			frmAbout frm=new frmAbout();
			frm.ShowDialog(this);
		}

		/// <summary>
		/// Whether the product is expired or not
		/// </summary>
		/// <returns></returns>
		private bool IsExpire()
		{
			// get current key value
			object originValue=null;

			// get value from register
			Microsoft.Win32.RegistryKey rk=Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\LORLETO");
			// The trial start is recorded in two places. The stored date lives under HKLM, and a
			// "run" flag lives under HKCR. CreateSubKey opens the key if it already exists, so the
			// first launch is the only one that finds both values missing.
			originValue=rk.GetValue("np");

			Microsoft.Win32.RegistryKey rk2=Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".npp");
			object run=rk2.GetValue("run");

			// neither is initlalized yet,no problem
			if (originValue==null && run==null)
			{
				
				// write key value into register
				rk.SetValue("np",Encrypt(System.DateTime.Now.ToString(),"how is going ?"));
				rk.Close();

				rk2.SetValue("run","true");
				rk2.Close();

				return false;
			}

			rk.Close();
			rk2.Close();

			// key does not match, may has been tampered by hacker, 
			if ((originValue==null && run!=null)
				||(originValue!=null && run==null))
			{				
				// Only one of the two markers being present counts as expired.
				return true;
			}	
						
			// translate
			string key=Encrypt(originValue.ToString(),"how is going ?");
			// transalte into date
			DateTime start=Convert.ToDateTime(key);
			// add trial days
			start=start.AddDays(cnt_TrialDays);

			// today
			DateTime today=DateTime.Now;

			// With 40 days, a start on day 0 stays usable until the moment 40 days later, then
			// expires.
			if (start<today)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// simple encryption algorithm 
		/// </summary>
		/// <param name="str"></param>
		/// <param name="pwd"></param>
		/// <returns></returns>
		private string Encrypt(string str,string pwd)
		{
			// XOR with a repeating key is its own inverse, so IsExpire reads the stored value back
			// by calling this method again with the same key. The key string is first stretched to
			// the length of str. For example, a 19-character str and a 14-character key give 19/14
			// = 1 full copy plus the first 19%14 = 5 characters, 19 in all.
			string x="";
			// Integer division gives zero when str is shorter than pwd, so only a prefix of pwd is
			// needed.
			if (str.Length/pwd.Length==0)
			{
				x=pwd.Substring(0,str.Length);
			}
			else
			{
				for (int i=0;i<str.Length/pwd.Length;i++)
				{
					x=x+pwd;
				}
				x=x+pwd.Substring(0,str.Length%pwd.Length);
			}
			
			string strCiphertext="";
			for (int i=0;i<str.Length;i++)
			{
				// Each output character is the input character XOR the key character at the same
				// position, so the output is always exactly as long as str.
				strCiphertext=strCiphertext+Convert.ToChar(Convert.ToInt16(str[i])^Convert.ToInt16(x[i]));
			}
			return strCiphertext;
		}

		/// <summary>
		/// handle Load event 
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// The check runs at load and again before every analysis command through InitCheck, so
			// the trial ends even in a session kept open.
			if (IsExpire())
			{
				MessageBox.Show("This trial version is expired, please contact sales@vendor.example to purchase it");
				Close();
				return ;
			}
		}


		/// <summary>
		/// Help-->How-to
		/// </summary>
		private void menuHelpContent_Click(object sender, System.EventArgs e)
		{
			string path=System.Windows.Forms.Application.ExecutablePath;
			System.Diagnostics.Process p1=new System.Diagnostics.Process();
			p1.StartInfo.FileName="iexplore.exe";
			// The help file is found relative to the executable's folder, in a Doc folder next to
			// it.
			int pos=path.LastIndexOf(Path.DirectorySeparatorChar,path.Length-1);//find the rightest directory separator
			// quoted, so that spaces and "\\" in the path reach the browser whole
			p1.StartInfo.Arguments="\""+path.Substring(0,pos+1)+"..\\Doc\\NPHelpEnglish.htm\"";
			p1.Start();
		}

		#endregion
    }
}
