using Pelbevel.MyMath;
using Pelbevel.MyMath.Matrix;
using Pelbevel.MyMath.NetProgramming;
using Xunit;

// Part 001, the graph library, used as the README example uses it.
public class LibraryTests {
	const string N = "NaN";

	// 0 -> 1 (4), 0 -> 2 (1), 2 -> 1 (2), 1 -> 3 (5), 2 -> 3 (8)
	static NetGraphics Directed() {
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
		Assert.Equal(0.5, new SquareMatrixD("0 0.5;NaN 0")[0,1]);
		Assert.Throws<MyMathException>(() => new SquareMatrixD("0 1\n1"));
	}

	[Fact]
	public void IsConnectedFollowsEdgesEitherWay() {
		Assert.True(Directed().IsConnected());
		Assert.False(new NetGraphics("0 1 NaN\n1 0 NaN\nNaN NaN 0", false).IsConnected());
	}

	[Fact]
	public void MinGeneratingTreeKeepsTheLightestEdgesWithoutLoop() {
		Edges tree;
		Assert.True(Directed().MinGeneratingTree(out tree));
		double total = 0;
		for(int i=0;i<tree.Length;i++)
			total += tree[i].weight;
		Assert.Equal(3, tree.Length);
		Assert.Equal(8.0, total);				// 1 + 2 + 5

		Assert.False(new NetGraphics("0 NaN\nNaN 0", false).MinGeneratingTree(out tree));
	}

	[Fact]
	public void MinRoadLengthAndMinRoad() {
		double[] len = Directed().MinRoadLength(0);
		Assert.Equal(new double[] {0, 3, 1, 8}, len);

		Edges road = Directed().MinRoad(0, 3);		// 0 -> 2 -> 1 -> 3, built backwards
		Assert.Equal(3, road.Length);
		Assert.Equal(1, road[0].Src);
		Assert.Equal(0, road[2].Src);
		Assert.Throws<MyMathException>(() => Directed().MinRoad(3, 0));
		Assert.Throws<MyMathException>(() => new NetGraphics("0 -1\n-1 0", true).MinRoadLength(0));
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
		Assert.False(directed.Add(E(0, 1, 9)));
		Assert.True(directed.Add(E(1, 0, 2)));
		Edges undirected = new Edges(false);
		Assert.True(undirected.Add(E(0, 1, 3)));
		Assert.False(undirected.Add(E(1, 0, 2)));

		directed.Add(E(1, 2, 1));
		directed.SortWithoutDuplicate(false);		// keeps the lighter of 0->1 and 1->0
		Assert.Equal(2, directed.Length);
		Assert.Equal(1.0, directed[0].weight);
		Assert.Equal(2.0, directed.WeightOfEdge(1, 0));
		Assert.True(double.IsNaN(directed.WeightOfEdge(0, 1)));

		Assert.False(directed.InLoop(0));
		directed.Add(E(2, 0, 5));
		Assert.True(directed.InLoop(0));
	}
}
