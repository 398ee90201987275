using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Pelbevel.MyApp.NetProgramming;
using Xunit;

// Windows Forms under Mono runs on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Part 002 driven as a user drives it: toolbar state, clicks on the canvas, menu handlers.
public class AppTests {
	const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

	static T Get<T>(object o, string field) {
		return (T)o.GetType().GetField(field, Private).GetValue(o);
	}

	static object Call(object o, string method, params object[] args) {
		return o.GetType().GetMethod(method, Private).Invoke(o, args);
	}

	static NetData Data(Form1 f) {
		return Get<NetData>(f, "data");
	}

	static DataTable Table(Form1 f, string name) {
		return Data(f).GetTable(name);
	}

	// A drawing tool is chosen as its toolbar button leaves it (the cursor files sit beside the
	// program, not beside the test runner).
	static void Tool(Form1 f, string button) {
		foreach(string b in new string[] {"btnSelect", "btnDrawApex", "btnDrawLine", "btnMoveApex", "btnStartApex", "btnEndApex"})
			Get<ToolBarButton>(f, b).Pushed = b == button;
	}

	// A toolbar button clicked: a toggle button changes state first, as the toolbar does.
	static void Press(Form1 f, string button) {
		ToolBarButton b = Get<ToolBarButton>(f, button);
		if(b.Style == ToolBarButtonStyle.ToggleButton)
			b.Pushed = !b.Pushed;
		Call(f, "toolBar1_ButtonClick", null, new ToolBarButtonClickEventArgs(b));
	}

	// The modal dialogs that come next are answered with these buttons, in turn, from a timer that
	// ticks inside their message loops; a file dialog takes the name set beforehand.
	static void Answer(params string[] buttons) {
		int next = 0;
		Timer timer = new Timer();
		timer.Interval = 100;
		timer.Tick += delegate {
			foreach(Form dialog in Application.OpenForms)
				foreach(Control c in dialog.Controls)
					if(dialog.Modal && c is Button && c.Text.Replace("&", "") == buttons[next]) {
						if(++next == buttons.Length)
							timer.Stop();
						((Button)c).PerformClick();
						return;
					}
		};
		timer.Start();
	}

	static void Click(Form1 f, int x, int y, MouseButtons button = MouseButtons.Left) {
		Call(f, "pictureBox1_MouseDown", null, new MouseEventArgs(button, 1, x, y, 0));
	}

	// A Run command as its menu handler runs it, behind the trial check of InitCheck; called
	// through NetData, since the handler shows a failure in a message box.
	static string Run(Form1 f, Action<NetData> command) {
		Assert.True((bool)Call(f, "InitCheck"));
		command(Data(f));
		Call(f, "ShowResult");
		return Get<TextBox>(f, "txtResult").Text;
	}

	// Apexes 1 (50,50), 2 (150,50), 3 (100,150) and 4 (200,150), then the edges given as
	// "src dest weight" over clicks on the apexes, weights typed into the Edges table.
	static Form1 Network(bool withArrow, params string[] edges) {
		Form1 f = new Form1();
		f.Show();								// Load runs the trial check
		int[,] at = {{50,50},{150,50},{100,150},{200,150}};
		if(!withArrow)
			Press(f, "btnWithArrow");
		Tool(f, "btnDrawApex");
		for(int i=0;i<4;i++)
			Click(f, at[i,0], at[i,1]);
		Tool(f, "btnDrawLine");
		foreach(string e in edges) {
			string[] p = e.Split(' ');
			int s = int.Parse(p[0]) - 1, d = int.Parse(p[1]) - 1;
			Click(f, at[s,0], at[s,1]);
			Click(f, at[d,0], at[d,1]);
			foreach(DataRow r in Table(f, "Edges").Select("Src=" + p[0] + " and Dest=" + p[1] + " or Src=" + p[1] + " and Dest=" + p[0]))
				r["Weight"] = double.Parse(p[2]);
		}
		Tool(f, "btnStartApex");
		Click(f, 50, 50);
		Tool(f, "btnEndApex");
		Click(f, 200, 150);
		Tool(f, null);
		return f;
	}

	[Fact]
	public void DrawingApexesAndEdgesWithBendPoints() {
		Form1 f = Network(true);
		Assert.Equal(4, Table(f, "Apexes").Rows.Count);
		Assert.Equal(1, Convert.ToInt32(Table(f, "Apexes").Rows[0]["ApexID"]));
		Assert.True(Data(f).Modified);

		// 1 -> 2 through a bend point at (100,10); a second click on an apex adds no apex
		Tool(f, "btnDrawApex");
		Click(f, 52, 48);
		Assert.Equal(4, Table(f, "Apexes").Rows.Count);
		Tool(f, "btnDrawLine");
		Click(f, 50, 50);
		Click(f, 100, 10);
		Click(f, 150, 50);
		Assert.Equal(1, Table(f, "Edges").Rows.Count);
		Assert.Single(Table(f, "Edges").Rows[0].GetChildRows("FK_Edge_Points"));

		// without direction the reverse arc comes too, its bend points in reverse order
		Tool(f, null);
		Press(f, "btnWithArrow");
		Assert.False(Data(f).WithArrow);
		Tool(f, "btnDrawLine");
		Click(f, 50, 50);
		Click(f, 60, 100);
		Click(f, 80, 140);
		Click(f, 100, 150);
		Assert.Equal(4, Table(f, "Edges").Rows.Count);
		DataRow back = Table(f, "Edges").Select("Src=3 and Dest=1")[0];
		DataRow[] points = back.GetChildRows("FK_Edge_Points");
		Assert.Equal(80, points[0]["x"]);
		Assert.Equal(60, points[1]["x"]);
	}

	[Fact]
	public void DirectionToggleMakesEveryEdgeTwoWayWithOneWeight() {
		Form1 f = Network(true, "1 2 7", "2 3 1", "3 2 4");
		Press(f, "btnWithArrow");
		DataTable edges = Table(f, "Edges");
		Assert.Equal(4, edges.Rows.Count);
		Assert.Equal(7.0, edges.Select("Src=2 and Dest=1")[0]["Weight"]);
		Assert.Equal(edges.Select("Src=2 and Dest=3")[0]["Weight"], edges.Select("Src=3 and Dest=2")[0]["Weight"]);
	}

	[Fact]
	public void EditedWeightGoesToTheReverseArcWhenTheCurrentRowChanges() {
		Form1 f = Network(false, "1 2 1", "2 3 1");
		DataGrid grid = Get<DataGrid>(f, "gridEdges");
		grid.CurrentRowIndex = 0;							// 1 -> 2
		Table(f, "Edges").Rows[0]["Weight"] = 9.0;
		grid.CurrentRowIndex = 2;							// leaving it copies its weight
		Assert.Equal(9.0, Table(f, "Edges").Select("Src=2 and Dest=1")[0]["Weight"]);

		// the last row is left for good when both arcs of 2-3 are removed with direction on
		grid.CurrentRowIndex = 3;
		Press(f, "btnWithArrow");
		Tool(f, "btnSelect");
		Click(f, 150, 50);
		Click(f, 100, 150);
		Press(f, "btnDrawRemove");
		Click(f, 100, 150);
		Click(f, 150, 50);
		Press(f, "btnDrawRemove");
		Press(f, "btnWithArrow");
		grid.CurrentRowIndex = 1;
		Assert.Equal(2, Table(f, "Edges").Rows.Count);
	}

	[Fact]
	public void MovingSelectingAndRemovingApexesAndEdges() {
		Form1 f = Network(true, "1 2 1", "2 3 1", "3 4 1");
		Tool(f, "btnMoveApex");
		Click(f, 100, 150);
		Click(f, 120, 170);
		Assert.Equal(new object[] {3, 120, 170}, Table(f, "Apexes").Rows[2].ItemArray);

		Tool(f, "btnSelect");
		Click(f, 150, 50);
		Click(f, 120, 170);
		Assert.Equal(2, Data(f).CurApexS);
		Assert.Equal(3, Data(f).CurApexT);
		Press(f, "btnDrawRemove");
		Assert.Empty(Table(f, "Edges").Select("Src=2 and Dest=3"));

		Click(f, 50, 50);
		Press(f, "btnDrawRemove");					// the start apex and its edge go
		Assert.Equal(3, Table(f, "Apexes").Rows.Count);
		Assert.Equal(1, Table(f, "Edges").Rows.Count);
		Assert.Equal(0, Data(f).StartApexID);
	}

	[Fact]
	public void SelectingAfterTheCurrentLastRowOfAGridIsRemoved() {
		Form1 f = Network(true, "1 2 1", "2 3 1");
		DataGrid apexes = Get<DataGrid>(f, "gridApexes"), edges = Get<DataGrid>(f, "gridEdges");
		Tool(f, "btnSelect");
		Click(f, 150, 50);
		Click(f, 100, 150);							// the edge 2 -> 3, last in its grid
		Press(f, "btnDrawRemove");
		Click(f, 50, 50);
		Click(f, 150, 50);
		Assert.Equal(0, edges.CurrentRowIndex);			// the edge 1 -> 2
		Press(f, "btnDrawRemove");
		Click(f, 200, 150);							// the apex 4, last in its grid
		Press(f, "btnDrawRemove");
		Click(f, 150, 50);
		Assert.Equal(1, apexes.CurrentRowIndex);		// the apex 2
	}

	[Fact]
	public void StartAndEndApexesAreSetAndARightClickClearsThem() {
		Form1 f = Network(true);
		Assert.Equal(1, Data(f).StartApexID);
		Assert.Equal(4, Data(f).EndApexID);
		Tool(f, "btnEndApex");
		Click(f, 50, 50);							// the start apex can't be the end too
		Assert.Equal(4, Data(f).EndApexID);
		Click(f, 200, 150, MouseButtons.Right);
		Assert.Equal(0, Data(f).EndApexID);
		Tool(f, "btnStartApex");
		Click(f, 50, 50, MouseButtons.Right);
		Assert.Equal(0, Data(f).StartApexID);
	}

	[Fact]
	public void CancelAtTheSaveQuestionKeepsTheNetwork() {
		Form1 f = Network(true);
		Answer("Cancel");
		Press(f, "btnNew");
		Assert.Equal(4, Data(f).ApexCount);
		Answer("Cancel");
		f.Close();
		Assert.False(f.IsDisposed);
		Answer("Yes", "Cancel");					// and no file chosen to save to
		f.Close();
		Assert.False(f.IsDisposed);
		Answer("No");
		f.Close();
		Assert.True(f.IsDisposed);
	}

	[Fact]
	public void DisplayTogglesGoIntoTheNetwork() {
		Form1 f = new Form1();
		Press(f, "btnShowApexString");
		Press(f, "btnShowEdgeString");
		Press(f, "btnShowResult");
		Assert.False(Data(f).ShowApexString || Data(f).ShowEdgeString || Data(f).ShowResult);
	}

	[Fact]
	public void SavedNetworkOpensWithItsSettings() {
		Form1 f = Network(false, "1 2 2.5", "2 3 1");
		Tool(f, "btnDrawLine");
		Click(f, 150, 50);
		Click(f, 170, 100);
		Click(f, 200, 150);
		Run(f, d => d.MinRoad());
		string file = Path.Combine(Path.GetTempPath(), "saved-" + Guid.NewGuid() + ".np");
		Call(f, "SaveAs", file);
		Assert.False(Data(f).Modified);

		NetData data = Data(new Form1());
		data.Open(file);
		File.Delete(file);
		Assert.Equal(Table(f, "Apexes").Rows.Count, data.ApexCount);
		Assert.Equal(6, data.EdgeCount);
		Assert.Equal(2.5, data.GetTable("Edges").Select("Src=2 and Dest=1")[0]["Weight"]);
		Assert.Single(data.GetTable("Edges").Select("Src=4 and Dest=2")[0].GetChildRows("FK_Edge_Points"));
		Assert.False(data.WithArrow);
		Assert.False(data.GetTable("Edges").DefaultView.AllowNew);	// the grids still add no rows
		Assert.Equal(4, data.EndApexID);
		Assert.True(data.Calculated);
		Assert.Equal(NPResultType.MinRoad, data.ResultType);
		Assert.Equal(2.5, data.ResultValue1);
		Assert.Equal(5, data.AddApexByCoordinate(300, 300));	// IDs go on after the saved ones
	}

	[Fact]
	public void OpenSizesTheScrollBarsAndAFileThatIsNoNetworkKeepsTheOneInHand() {
		Form1 f = Network(true);
		HScrollBar bar = Get<HScrollBar>(f, "ScrollBarX");
		Call(f, "Form1_Resize", null, EventArgs.Empty);
		int fits = bar.Maximum;
		Call(f, "Form1_Resize", null, EventArgs.Empty);
		Assert.Equal(fits, bar.Maximum);				// a picture that fits keeps its range
		f.setPictureSize(1500, 1200);
		string file = Path.Combine(Path.GetTempPath(), "large-" + Guid.NewGuid() + ".np");
		Call(f, "SaveAs", file);

		Form1 g = Network(true);
		Data(g).Modified = false;
		Get<OpenFileDialog>(g, "openFileDialog1").FileName = file;
		Answer("Open");
		Call(g, "menuOpen_Click", null, EventArgs.Empty);
		Assert.Equal(1500, g.PictureWidth);
		Assert.Equal(bar.Maximum, Get<HScrollBar>(g, "ScrollBarX").Maximum);

		File.WriteAllText(file, "no network");
		Answer("Open", "OK");
		Call(g, "menuOpen_Click", null, EventArgs.Empty);
		File.Delete(file);
		Assert.Equal(4, Data(g).ApexCount);
		Assert.Same(Data(g).GetTable("Edges"), Get<DataGrid>(g, "gridEdges").DataSource);
	}

	[Fact]
	public void RunCommandsOnASmallNetwork() {
		// 1 -> 2 (5), 1 -> 3 (2), 3 -> 4 (3), 2 -> 4 (1); start 1, end 4
		Form1 f = Network(true, "1 2 5", "1 3 2", "3 4 3", "2 4 1");
		Assert.True(Data(f).IsConnected());
		Assert.True(Data(f).StartApexIsValid() && Data(f).EndApexIsValid());

		Assert.Contains("Result is : 6", Run(f, d => Assert.True(d.MinGeneratingTree())));
		Assert.Contains("(4,5)", Run(f, d => d.MinRoadLength()));
		Assert.Contains("Result is : 5\r\nThe road is : \r\n(3,4,3)\r\n(1,3,2)", Run(f, d => d.MinRoad()));
		Assert.Contains("Result is : 6\r\nThe road is : \r\n(1,2,5)\r\n(2,4,1)", Run(f, d => Assert.True(d.StartTime())));
		Assert.Contains("Result is : 3", Run(f, d => d.GetMaxFlow()));
		Assert.Equal(NPResultType.GetMaxFlow, Data(f).ResultType);
		Assert.Equal(3.0, Data(f).ResultValue1);
		Assert.Equal(3.0, Data(f).ResultValue2);		// the cut 2 -> 4, 1 -> 3

		Tool(f, "btnDrawApex");
		Click(f, 300, 300);
		Assert.False(Data(f).IsConnected());
		Assert.False(Data(f).Calculated);
	}

	[Fact]
	public void EulerNetworksOfBothKinds() {
		Assert.False(Data(Network(false, "1 2 1", "2 3 1", "3 4 1")).IsEuler());
		Assert.True(Data(Network(false, "1 2 1", "2 3 1", "3 4 1", "4 1 1")).IsEuler());
		Assert.False(Data(Network(true, "1 2 1", "1 3 1", "2 3 1")).IsEuler());
		Assert.True(Data(Network(true, "1 2 1", "2 3 1", "3 4 1", "4 1 1")).IsEuler());
	}

	[Fact]
	public void ShortestPathWhenTheEndComesBeforeItsPredecessor() {
		// 1 -> 4 -> 2 -> 3: the walk back from apex 2 must step to 4, not stay on 2
		Form1 f = Network(true, "1 4 1", "4 2 1", "2 3 1");
		Tool(f, "btnEndApex");
		Click(f, 150, 50);
		Run(f, d => d.MinRoad());
		Assert.Equal(2.0, Data(f).ResultValue1);
		Assert.Equal("(4,2,1)\r\n(1,4,1)\r\n", Data(f).ResultEdges1ToString());
	}

	[Fact]
	public void MaxFlowCountsEveryApexAroundTheSource() {
		// 1 -> 4 (5), 3 -> 4 (4), 2 -> 3 (1): apex 4 has index 3, not below the three edges
		Form1 f = Network(true, "1 4 5", "3 4 4", "2 3 1");
		Run(f, d => d.GetMaxFlow());
		Assert.Equal(5.0, Data(f).ResultValue1);
	}

	[Fact]
	public void MaxFlowWithoutDirectionRunsEitherWayAlongAnEdge() {
		// the square 1-2 (3), 2-3 (4), 3-4 (5), 4-1 (6) from 1 to 3: 3 over apex 2, 5 over apex 4
		Form1 f = Network(false, "1 2 3", "2 3 4", "3 4 5", "4 1 6");
		Tool(f, "btnEndApex");
		Click(f, 100, 150);
		Run(f, d => d.GetMaxFlow());
		Assert.Equal(8.0, Data(f).ResultValue1);
		Assert.Equal(8.0, Data(f).ResultValue2);		// the cut 1-2, 4-3, each edge once
		Assert.Equal("(1,2,3)\r\n(1,4,5)\r\n(2,3,3)\r\n(4,3,5)\r\n", Data(f).ResultEdges1ToString());
	}

	[Fact]
	public void PrintingTilesALargeNetworkOverPages() {
		Form1 f = Network(true, "1 4 1");
		Tool(f, "btnMoveApex");
		Click(f, 200, 150);
		Click(f, 1300, 900);					// the frame is now 50..1300 by 50..900
		// a preview, then a print from its button, which sets no page back
		for(int run=0;run<2;run++) {
			int pages = 0;
			System.Drawing.Printing.PrintPageEventArgs e;
			using(System.Drawing.Bitmap page = new System.Drawing.Bitmap(700, 900))
				do {
					e = new System.Drawing.Printing.PrintPageEventArgs(System.Drawing.Graphics.FromImage(page),
						new System.Drawing.Rectangle(50, 50, 600, 800), new System.Drawing.Rectangle(0, 0, 700, 900), null);
					Call(f, "pd_PrintPage", null, e);
					pages++;
				} while(e.HasMorePages && pages < 10);
			Assert.Equal(6, pages);				// 3 pages across, 2 down
		}
	}

	[Fact]
	public void PictureSizeDialogResizesTheCanvas() {
		Form1 f = Network(true);
		Data(f).Modified = false;
		frmPictureSize frm = new frmPictureSize();
		frm.Owner = f;
		frm.Show();
		Get<NumericUpDown>(frm, "numWidth").Value = 1200;
		Get<NumericUpDown>(frm, "numHeight").Value = 900;
		Get<Button>(frm, "btnOK").PerformClick();
		Assert.Equal(1200, f.PictureWidth);
		Assert.Equal(900, Data(f).Height);
		Assert.True(Data(f).Modified);
	}
}
