// Stand-in for the AForge.NET shape tools (not on NuGet): own small code that simplifies a drawn
// outline and tests whether it is a convex polygon or a quadrilateral.
using System;
using System.Collections.Generic;

namespace AForge
{
    public struct IntPoint
    {
        public int X, Y;
        public IntPoint(int x, int y) { X = x; Y = y; }
    }
}

namespace AForge.Math.Geometry
{
    // Drops the points whose angle (between the directions to both neighbours) is flatter than
    // 160 degrees, flattest first; the outline is closed and keeps at least 3 points.
    public class FlatAnglesOptimizer
    {
        public List<IntPoint> OptimizeShape(List<IntPoint> shape) => Outline.Simplify(shape, Outline.FlatAngle, 20);
    }

    // Drops the points closer than 5 to the line through their neighbours, closest first.
    public class LineStraighteningOptimizer
    {
        public List<IntPoint> OptimizeShape(List<IntPoint> shape) => Outline.Simplify(shape, Outline.LineDistance, 5);
    }

    // Corners are the convex hull's vertices that stay after dropping the flat ones and those
    // within 10% of the shape's mean size of the line through their neighbours; the shape fits
    // when the points' mean distance to that polygon's edges is within 5% of its mean size.
    public class SimpleShapeChecker
    {
        public bool IsConvexPolygon(List<IntPoint> points, out List<IntPoint> corners)
        {
            corners = Corners(points, out double tolerance);
            return corners.Count >= 3 && Fits(points, corners, tolerance / 2);
        }

        public bool IsQuadrilateral(List<IntPoint> points)
        {
            List<IntPoint> corners = Corners(points, out double tolerance);
            return corners.Count == 4 && Fits(points, corners, tolerance / 2);
        }

        static List<IntPoint> Corners(List<IntPoint> points, out double tolerance)
        {
            int minX = int.MaxValue, minY = int.MaxValue, maxX = int.MinValue, maxY = int.MinValue;
            foreach (IntPoint p in points)
            {
                minX = System.Math.Min(minX, p.X); maxX = System.Math.Max(maxX, p.X);
                minY = System.Math.Min(minY, p.Y); maxY = System.Math.Max(maxY, p.Y);
            }
            tolerance = System.Math.Max(1, 0.1 * ((double)maxX - minX + maxY - minY) / 2);
            List<IntPoint> hull = Outline.Simplify(Outline.Hull(points), Outline.FlatAngle, 20);
            return Outline.Simplify(hull, Outline.LineDistance, tolerance);
        }

        static bool Fits(List<IntPoint> points, List<IntPoint> corners, double tolerance)
        {
            double sum = 0;
            foreach (IntPoint p in points)
            {
                double best = double.MaxValue;
                for (int i = 0; i < corners.Count; i++)
                    best = System.Math.Min(best, Outline.SegmentDistance(p, corners[i], corners[(i + 1) % corners.Count]));
                sum += best;
            }
            return sum / points.Count <= tolerance;
        }
    }

    static class Outline
    {
        // Repeatedly removes the point with the smallest measure while it is below the limit.
        public static List<IntPoint> Simplify(List<IntPoint> shape, Func<IntPoint, IntPoint, IntPoint, double> measure, double limit)
        {
            List<IntPoint> points = new List<IntPoint>(shape);
            while (points.Count > 3)
            {
                int n = points.Count, best = -1;
                double bestValue = limit;
                for (int i = 0; i < n; i++)
                {
                    double v = measure(points[(i + n - 1) % n], points[i], points[(i + 1) % n]);
                    if (v < bestValue) { bestValue = v; best = i; }
                }
                if (best < 0) break;
                points.RemoveAt(best);
            }
            return points;
        }

        // 180 minus the angle at b, in degrees: 0 on a straight run (or a repeated point).
        public static double FlatAngle(IntPoint a, IntPoint b, IntPoint c)
        {
            double ax = a.X - b.X, ay = a.Y - b.Y, cx = c.X - b.X, cy = c.Y - b.Y;
            double la = System.Math.Sqrt(ax * ax + ay * ay), lc = System.Math.Sqrt(cx * cx + cy * cy);
            if (la == 0 || lc == 0) return 0;
            double cos = System.Math.Max(-1, System.Math.Min(1, (ax * cx + ay * cy) / (la * lc)));
            return 180 - System.Math.Acos(cos) * 180 / System.Math.PI;
        }

        // Distance from b to the line through a and c.
        public static double LineDistance(IntPoint a, IntPoint b, IntPoint c)
        {
            double dx = c.X - a.X, dy = c.Y - a.Y, len = System.Math.Sqrt(dx * dx + dy * dy);
            if (len == 0) return System.Math.Sqrt((double)(b.X - a.X) * (b.X - a.X) + (double)(b.Y - a.Y) * (b.Y - a.Y));
            return System.Math.Abs(dx * (b.Y - a.Y) - dy * (b.X - a.X)) / len;
        }

        public static double SegmentDistance(IntPoint p, IntPoint a, IntPoint b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, len2 = dx * dx + dy * dy;
            double t = len2 == 0 ? 0 : System.Math.Max(0, System.Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2));
            double ex = p.X - (a.X + t * dx), ey = p.Y - (a.Y + t * dy);
            return System.Math.Sqrt(ex * ex + ey * ey);
        }

        // Convex hull (monotone chain), counter-clockwise, without collinear points.
        public static List<IntPoint> Hull(List<IntPoint> points)
        {
            List<IntPoint> sorted = new List<IntPoint>(points);
            sorted.Sort((p, q) => p.X != q.X ? p.X.CompareTo(q.X) : p.Y.CompareTo(q.Y));
            List<IntPoint> hull = new List<IntPoint>();
            for (int pass = 0; pass < 2; pass++)
            {
                int start = hull.Count;
                foreach (IntPoint p in sorted)
                {
                    while (hull.Count >= start + 2 && Cross(hull[hull.Count - 2], hull[hull.Count - 1], p) <= 0)
                        hull.RemoveAt(hull.Count - 1);
                    hull.Add(p);
                }
                hull.RemoveAt(hull.Count - 1);
                sorted.Reverse();
            }
            return hull;
        }

        static long Cross(IntPoint o, IntPoint a, IntPoint b) =>
            (long)(a.X - o.X) * (b.Y - o.Y) - (long)(a.Y - o.Y) * (b.X - o.X);
    }
}
