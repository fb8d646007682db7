/*
 * Finds a shortest four-way path across a grid by flooding outward from the start and then walking
 * back from the target. The constructor copies the board, so the marks written during the search
 * never reach the caller's array; a cell counts as open only when it holds 0. FindPath returns the
 * points from target back to start, or null when the target cannot be reached, and it drops its
 * copy at the end, so each instance serves one call.
 */
using System.Collections;
using System.Drawing;
/* Usage:
    PathFinder p=new PathFinder(Board, board_size_x, board_size_y);
    ArrayList By=p.FindPath(new Point(from_x, from_y), new Point(to_x, to_y));
*/
public class PathFinder {
	private int[,] board=new int[0, 0];
	private int width=0;
	private int height=0;
	public PathFinder(int[,] board, int width, int height) {
		this.board=(int[,]) board.Clone();
		this.width=width;
		this.height=height;
	}
	/// <summary> Find a way from start to target </summary>
	public ArrayList FindPath(Point start, Point target) {
		int step=- 1;
		// The target is set to 0 first so it can be reached whatever it held; the start gets -1
		// and each wave gets the next lower number, so a cell d moves from the start holds -(d+1).
		board[target.X, target.Y]=0;
		board[start.X, start.Y]=step;
		ArrayList frontier=new ArrayList();
		frontier.Add(start);
		// The flood stops once the target is marked or a wave adds no cells; neighbours are tried
		// in the order Y+1, Y-1, X+1, X-1, and only cells still at 0 are taken, so no cell is
		// queued twice.
		while (frontier.Count > 0 && board[target.X, target.Y] == 0) {
			step--;
			ArrayList next=new ArrayList();
			for (int i=0; i < frontier.Count; i++) {
				Point p=(Point)frontier[i];
				if (p.Y + 1 < height && board[p.X, p.Y + 1] == 0) {
					board[p.X, p.Y + 1]=step;
					next.Add(new Point(p.X, p.Y + 1));
				}
				if (p.Y - 1 >= 0 && board[p.X, p.Y - 1] == 0) {
					board[p.X, p.Y - 1]=step;
					next.Add(new Point(p.X, p.Y - 1));
				}
				if (p.X + 1 < width && board[p.X + 1, p.Y] == 0) {
					board[p.X + 1, p.Y]=step;
					next.Add(new Point(p.X + 1, p.Y));
				}
				if (p.X - 1 >= 0 && board[p.X - 1, p.Y] == 0) {
					board[p.X - 1, p.Y]=step;
					next.Add(new Point(p.X - 1, p.Y));
				}
			}
			frontier.Clear();
			frontier.AddRange(next);
		}
		if (board[target.X, target.Y] == 0) {
			board=null;
			return null;
		}
		ArrayList path=new ArrayList();
		// Walking back, the step rises by one per move and the first neighbour in that same order
		// holding it is taken: with start (0,0) and target (2,0) on an open row, (1,0) holds -2
		// and (2,0) holds -3, giving (2,0), (1,0), (0,0). When start equals target the loop is
		// skipped and the path holds that one point.
		step=board[target.X, target.Y];
		Point current=target;
		path.Add(target);
		while (frontier.Count > 0 && step != - 1) {
			step++;
			if (current.Y + 1 < height && board[current.X, current.Y + 1] == step) {
				path.Add(new Point(current.X, current.Y + 1));
				current=(Point)path[path.Count - 1];
				continue;
			}
			if (current.Y - 1 >= 0 && board[current.X, current.Y - 1] == step) {
				path.Add(new Point(current.X, current.Y - 1));
				current=(Point)path[path.Count - 1];
				continue;
			}
			if (current.X + 1 < width && board[current.X + 1, current.Y] == step) {
				path.Add(new Point(current.X + 1, current.Y));
				current=(Point)path[path.Count - 1];
				continue;
			}
			if (current.X - 1 >= 0 && board[current.X - 1, current.Y] == step) {
				path.Add(new Point(current.X - 1, current.Y));
				current=(Point)path[path.Count - 1];
				continue;
			}
			// Reached when no neighbour holds the next mark; the copy is dropped and null is
			// returned.
			board=null;
			return null;
		}
		board=null;
		return path;
	}
}
