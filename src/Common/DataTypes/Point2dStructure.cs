/*
 * Holds 2D points and an editable list of them. Point2d is an immutable pair of doubles that can
 * measure straight-line distance to another point. Point2dCollection wraps a private List<Point2d>
 * behind IList<Point2d> and forwards most calls to it. Its IndexOf and Contains match points by
 * exact coordinate equality, while Remove relies on the list's own struct equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace Zenravo.Common.DataTypes
{
	/// <summary>
	/// Двухмерные точки.............
	/// </summary>
	public struct Point2d
	{
		public double X {get;}
		public double Y {get;}
		
		public Point2d(double x, double y)
		{
			X = x;
			Y = y;
		}
		public static Point2d Origin
		{
			get
			{
				return new Point2d(0,0);
			}
		}
		/// <summary>
		/// Метод возвращает расстояние до точки
		/// </summary>
		/// <param name="Pt">Точка</param>
		/// <returns>Расстояние между текущей точкой и точкой Pt</returns>
		public double GetDistanceTo(Point2d Pt)
		{
			// Max minus Min gives the absolute difference on each axis, so argument order doesn't
			// matter; from (1,2) to (4,6) the differences are 3 and 4, giving 5.
			double dK = Math.Max(X, Pt.X) - Math.Min(X, Pt.X);
			double dIA = Math.Max(Y, Pt.Y) - Math.Min(Y, Pt.Y);
			return Math.Sqrt(Math.Pow(dK,2) + Math.Pow(dIA, 2));
		}
	}

	public class Point2dCollection : IList<Point2d>
	{
		private List<Point2d> points;
		
		public Point2dCollection()
		{
			points = new List<Point2d>();
		}

		public bool IsSynchronized 
		{
			get { return false; }
		}
		public bool IsFixedSize
		{
			get { return false; } 
		}
		public bool IsReadOnly
		{
			get { return false; } 
		}
		public int Count
		{
			get { return points.Count; }
		}
		public void Clear()
		{
			points.Clear();
		}
		public void Add(Point2d Pt)
		{
			points.Add(Pt);
		}
		public int IndexOf(Point2d Pt)
		{
			// Linear scan returning the first index whose X and Y equal Pt's exactly, or -1; no
			// tolerance is applied, and a NaN coordinate never matches.
			int Index = -1;
			int k = 0;
			foreach(Point2d p in points)
			{
				if((p.X == Pt.X) && (p.Y == Pt.Y))
				{
					Index = k;
					break;
				}
				k++;
			}
			return Index;
		}
		public bool Contains(Point2d Pt)
		{
			if(IndexOf(Pt) < 0)
			{
				return false;
			}
			return true;
		}
		public void RemoveAt(int Index)
		{
			points.RemoveAt(Index);
		}
		public bool Remove(Point2d Pt)
		{
			return points.Remove(Pt);
		}
		public Point2d this[int Index]
		{
			get
			{
				return points[Index];
			}
			set 
			{
				points[Index] = value;
			}
		}
		public void Insert(int Index, Point2d Pt)
		{
			points.Insert(Index, Pt);
		}
		/// <summary>
		/// Writes the points from Index onward in list order; SetValue throws if the array is too
		/// short, leaving the earlier slots already written.
		/// </summary>
		public void CopyTo(Point2d[] Ar, int Index)
		{
			foreach(Point2d p in points)
			{
				Ar.SetValue(p, Index++);
			}
		}
		public object SyncRoot
		{
			get { return this; }
		}

		IEnumerator<Point2d> IEnumerable<Point2d>.GetEnumerator() {
			return points.GetEnumerator();
		}

		public System.Collections.IEnumerator GetEnumerator() {
			return points.GetEnumerator();
		}
	}
}
