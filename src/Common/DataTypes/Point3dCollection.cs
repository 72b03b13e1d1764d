/*
 * Keeps 3D points in an editable list exposed through the non-generic IList, so every member takes
 * or returns object and casts it to Point3d before touching the private List<Point3d>. Passing a
 * value of another type makes the cast throw. IndexOf and Contains compare X, Y and Z exactly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace Zenravo.Common.DataTypes
{
	public class Point3dCollection : IList
	{
		private List<Point3d> points;
		
		public Point3dCollection()
		{
			points = new List<Point3d>();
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
		public int Add(object Pt)
		{
			Point3d pt = (Point3d)Pt;
			points.Add(pt);
			// Returns the new Count, which is one more than the index the point was stored at.
			return Count;
		}
		public int IndexOf(object Pt)
		{
			int Index = -1;
			Point3d pt = (Point3d)Pt; 
			int k = 0;
			foreach(Point3d p in points)
			{
				if((p.X == pt.X) && (p.Y == pt.Y) && (p.Z == pt.Z))
				{
					Index = k;
					break;
				}
				k++;
			}
			return Index;
		}
		public bool Contains(object Pt)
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
		public void Remove(object Pt)
		{
			Point3d pt = (Point3d)Pt;
			points.Remove(pt);
		}
		public object this[int Index]
		{
			get
			{
				return points[Index];
			}
			set 
			{
				Point3d pt = (Point3d) value;  
				points[Index] = pt;
			}
		}
		public void Insert(int Index, object Pt)
		{
			Point3d pt = (Point3d) Pt;  
			points.Insert(Index, pt);
		}
		public void CopyTo(Array Ar, int Index)
		{
			foreach(Point3d p in points)
			{
				// Copies in list order starting at Index, with no room checks beyond those
				// SetValue does.
				Ar.SetValue(p, Index++);
			}
		}
		public object SyncRoot
		{
			get { return this; }
		}
		public IEnumerator GetEnumerator()
        {
            return points.GetEnumerator();
        }
	}
}
