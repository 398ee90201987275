/*
 * Exercises the graph library through its public API. NetGraphics is parsed from adjacency-matrix
 * strings and checked for connectivity, spanning tree, shortest paths, maximum flow and start
 * times; Edges is then tested alone for duplicates, sorting, loops, connectivity and weights, with
 * every fact building fresh graphs.
 */
using Pelbevel.MyMath;
using Pelbevel.MyMath.Matrix;
using Pelbevel.MyMath.NetProgramming;
using Xunit;

// Part 001, the graph library, used as the README example uses it.
public class LibraryTests {
	const string N = "NaN";

	// 0 -> 1 (4), 0 -> 2 (1), 2 -> 1 (2), 1 -> 3 (5), 2 -> 3 (8)
	static NetGraphics Directed() {
		// Rows split on newlines and cells on spaces; cell [i,j] is the weight of i -> j, NaN
		// means no edge, and true makes the graph directed.
		return new NetGraphics(
			"0 4 1 NaN\n" +
			"NaN 0 NaN 5\n" +
			"NaN 2 0 8\n" +
			"NaN NaN NaN 0", true);
	}

	[Fact]
	public void MatrixStringRoundTripsThroughToString() {
		NetGraphics g = Directed();
		Assert.Equal(4, g.ApexCount);
		Assert.Equal(2.0, g[2,1]);
		Assert.True(double.IsNaN(g[1,0]));
		NetGraphics again = new NetGraphics(g.ToString(), true);
		Assert.Equal(g.ToString(), again.ToString());
		// A semicolon also ends a row, while a row shorter than the first makes the constructor
		// throw.
		Assert.Equal(0.5, new SquareMatrixD("0 0.5;NaN 0")[0,1]);
		Assert.Throws<MyMathException>(() => new SquareMatrixD("0 1\n1"));
	}

	[Fact]
	public void IsConnectedFollowsEdgesEitherWay() {
		Assert.True(Directed().IsConnected());
		// Apex 2 touches no edge, so the graph is not connected.
		Assert.False(new NetGraphics("0 1 NaN\n1 0 NaN\nNaN NaN 0", false).IsConnected());
	}

	[Fact]
	public void MinGeneratingTreeKeepsTheLightestEdgesWithoutLoop() {
		Edges tree;
		Assert.True(Directed().MinGeneratingTree(out tree));
		double total = 0;
		for(int i=0;i<tree.Length;i++)
			total += tree[i].weight;
		// Four apexes need three edges; 0 -> 1 (4) and 2 -> 3 (8) would each close a loop with
		// lighter ones.
		Assert.Equal(3, tree.Length);
		Assert.Equal(8.0, total);				// 1 + 2 + 5

		Assert.False(new NetGraphics("0 NaN\nNaN 0", false).MinGeneratingTree(out tree));
	}

	[Fact]
	public void MinRoadLengthAndMinRoad() {
		double[] len = Directed().MinRoadLength(0);
		// Apex 3 gets 8 through 0 -> 2 -> 1 -> 3, not 9 through 0 -> 2 -> 3.
		Assert.Equal(new double[] {0, 3, 1, 8}, len);

		Edges road = Directed().MinRoad(0, 3);		// 0 -> 2 -> 1 -> 3, built backwards
		Assert.Equal(3, road.Length);
		Assert.Equal(1, road[0].Src);
		Assert.Equal(0, road[2].Src);
		// Nothing leads from 3 back to 0, and a negative weight is refused as well.
		Assert.Throws<MyMathException>(() => Directed().MinRoad(3, 0));
		Assert.Throws<MyMathException>(() => new NetGraphics("0 -1\n-1 0", true).MinRoadLength(0));

		NetGraphics nanDiagonal = new NetGraphics("NaN 4 1\nNaN NaN NaN\nNaN 2 NaN", true);	// as the class comment has it
		Assert.Equal(new double[] {0, 3, 1}, nanDiagonal.MinRoadLength(0));
		Assert.Equal(2, nanDiagonal.MinRoad(0, 1).Length);
	}

	[Fact]
	public void GetMaxFlowGivesFlowBackAlongAnArc() {
		// 0 -> 3 -> 1 -> 5 comes first; 0 -> 4 -> 1 then moves the unit on 3 -> 1 to 3 -> 2 -> 5
		NetGraphics g = new NetGraphics(
			"0 NaN NaN 1 4 NaN\n" +
			"NaN 0 NaN NaN NaN 1\n" +
			"NaN NaN 0 NaN NaN 2\n" +
			"NaN 1 2 0 NaN NaN\n" +
			"NaN 2 NaN NaN 0 NaN\n" +
			"NaN NaN NaN NaN NaN 0", true);
		Edges flow, shears;
		Assert.Equal(2.0, g.GetMaxFlow(0, 5, out flow, out shears));
		// The unit first sent along 3 -> 1 ends at zero once the second path takes it back.
		Assert.Equal(0.0, flow.WeightOfEdge(3, 1));
	}

	[Fact]
	public void StartTimeGivesEarliestLatestAndTheCriticalPath() {
		VectorD early, late;
		Edges key;
		Assert.True(Directed().StartTime(0, 3, out early, out late, out key));
		Assert.Equal(9.0, early[3]);				// 0 -> 2 -> 3
		Assert.Equal(4.0, early[1]);
		Assert.Equal(4.0, late[1]);				// 9 - 5
		Assert.Equal(1.0, late[2]);				// min(9 - 8, 4 - 2)
		Assert.Equal(4, key.Length);				// every edge but 2 -> 1 is tight
		Assert.False(new NetGraphics("0 1\n1 0", false).StartTime(0, 1, out early, out late, out key));
		Assert.False(new NetGraphics("0 1\n1 0", true).StartTime(0, 1, out early, out late, out key));	// a loop

		// 9 apexes, each i -> i+1 and i -> i+2 of 1: 34 routes to the last, no loop
		string ladder = "";
		for(int i=0;i<9;i++) {
			for(int j=0;j<9;j++)
				ladder += (j==i ? "0" : j==i+1 || j==i+2 ? "1" : N) + " ";
			ladder += "\n";
		}
		Assert.True(new NetGraphics(ladder, true).StartTime(0, 8, out early, out late, out key));
		Assert.Equal(8.0, early[8]);
		// Every i -> i+2 edge has slack 1, so only the eight i -> i+1 edges are critical.
		Assert.Equal(8, key.Length);

		// the loop 1 <-> 2 leads to 3 but can't be reached from 0
		NetGraphics loop = new NetGraphics("0 NaN NaN 1\nNaN 0 1 NaN\nNaN 1 0 1\nNaN NaN NaN 0", true);
		// A worker with a ten-second wait makes an endless walk of the unreachable 1 <-> 2 cycle
		// fail the test rather than hang it.
		System.Threading.Tasks.Task<bool> run = System.Threading.Tasks.Task.Run(() => loop.StartTime(0, 3, out early, out late, out key));
		Assert.True(run.Wait(10000));
		Assert.False(run.Result);
	}

	static Edge E(int s, int d, double w) {
		Edge e = new Edge();
		e.Src = s;
		e.Dest = d;
		e.weight = w;
		return e;
	}

	[Fact]
	public void EdgesRefuseDuplicatesDropOppositePairsAndFindLoops() {
		Edges directed = new Edges(true);
		Assert.True(directed.Add(E(0, 1, 3)));
		// A second 0 -> 1 is refused even with another weight, but the reverse arc is kept.
		Assert.False(directed.Add(E(0, 1, 9)));
		Assert.True(directed.Add(E(1, 0, 2)));
		Edges undirected = new Edges(false);
		Assert.True(undirected.Add(E(0, 1, 3)));
		Assert.False(undirected.Add(E(1, 0, 2)));

		directed.Add(E(1, 2, 1));
		directed.SortWithoutDuplicate(false);		// keeps the lighter of 0->1 and 1->0
		// 0 -> 1 (3) goes, leaving 1 -> 2 (1) and 1 -> 0 (2) sorted lightest first; the removed
		// pair reads as NaN.
		Assert.Equal(2, directed.Length);
		Assert.Equal(1.0, directed[0].weight);
		Assert.Equal(2.0, directed.WeightOfEdge(1, 0));
		Assert.True(double.IsNaN(directed.WeightOfEdge(0, 1)));

		Assert.False(directed.InLoop(0));
		directed.Add(E(2, 0, 5));
		// 1 -> 0, 1 -> 2 and 2 -> 0 close a loop through 0 when arrows are ignored.
		Assert.True(directed.InLoop(0));
	}

	[Fact]
	public void EdgesConnectivityAndWeightsEitherWayWithoutArrow() {
		Edges edges = new Edges(false);
		edges.Add(E(1, 2, 1));
		edges.Add(E(3, 4, 1));
		Assert.False(edges.IsConnected());
		edges.Add(E(4, 2, 5));						// 3-4 reaches 1-2 only through this later edge
		Assert.True(edges.IsConnected());
		Assert.True(new Edges(true).IsConnected());

		Assert.Equal(1.0, edges.WeightOfEdge(2, 1));
		// Without arrows, lookups and updates match either order of the ends.
		Assert.True(edges.SetEdgeWeight(2, 4, 6));
		Assert.Equal(6.0, edges.WeightOfEdge(4, 2));
	}
}
