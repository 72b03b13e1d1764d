/*
 * Static helpers for number parsing, tolerance-aware comparison and plan or 3D geometry on Point2d
 * and Point3d values. Parsing and decimal counting depend on CultureManager's DefaultCulture and
 * AltCulture. They feed a chain in which GetLogicDouble backs GetDigitCapacity, which sets the
 * rounding precision EqualValues uses when ExcludeDuplicatePoints drops repeated points. Angle
 * helpers mix units: Vector.AngleBetween yields degrees, GetPlanarAngle returns radians, and polar
 * conversion takes radians measured counterclockwise from +Y. Results that can fail come back as
 * LogicDouble or LogicPoint3d, with a Flag beside the Value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Zenravo.Common.DataTypes;

namespace Zenravo.Common
{
    public static class Evaluations
    {
        /// <summary>
        /// Tries DefaultCulture first, after swapping the culture's antipode separator for its
        /// decimal separator. Only if that fails does it retry the untouched string with
        /// AltCulture. When DefaultCulture is null, neither culture is tried and the result is
        /// (false, 0). NumberStyles.Any also admits thousands separators, currency symbols and
        /// exponents. A null Value throws at Replace when DefaultCulture is set.
        /// </summary>
        public static LogicDouble GetLogicDouble(this string Value)
        {
            bool Flag = false;
            double DoubleValue = 0;
            if (CultureManager.DefaultCulture != null)
            {
                if(double.TryParse(Value.Replace(CultureManager.GetDefaultCultureNumberAntipodeSeparator, CultureManager.GetDefaultCultureNumberDecimalSeparator), System.Globalization.NumberStyles.Any, CultureManager.DefaultCulture, out DoubleValue))
                {
                    Flag = true;
                }
                else if(CultureManager.AltCulture != null)
                {
                    if (double.TryParse(Value, System.Globalization.NumberStyles.Any, CultureManager.AltCulture, out DoubleValue))
                    {
                        Flag = true;
                    }
                    else
                    {
                        Flag = false;
                        DoubleValue = 0;
                    }
                }
            }
            return new LogicDouble(Flag, DoubleValue);
        }

        /// <summary>
        /// Uses int.TryParse's default style and the current culture; null, empty, non-numeric or
        /// out-of-range text gives (false, 0).
        /// </summary>
        public static LogicInteger GetLogicInteger(string Value)
        {
            bool Flag = false;
            int IntegerValue = 0;
            if(int.TryParse(Value,out IntegerValue))
            {
                Flag = true;
            }
            else
            {
                Flag = false;
                IntegerValue = 0;
            }
            return new LogicInteger(Flag, IntegerValue);
        }

        /// <summary>
        /// Returns double.MinValue for a null or empty list. NaN entries are never chosen, because
        /// every comparison with NaN is false.
        /// </summary>
        public static double GetMax(List<double> Values)
        {
            double MaxValue = double.MinValue;
            if(Values != null)
            {
                foreach (double Item in Values)
                {
                    if (Item > MaxValue)
                    {
                        MaxValue = Item;
                    }
                }
            }
            return MaxValue;
        }

        /// <summary>
        /// Mirrors GetMax: double.MaxValue for a null or empty list, with NaN entries skipped.
        /// </summary>
        public static double GetMin(List<double> Values)
        {
            double MinValue = double.MaxValue;
            if (Values != null)
            {
                foreach (double Item in Values)
                {
                    if (Item < MinValue)
                    {
                        MinValue = Item;
                    }
                }
            }
            return MinValue;
        }

        /// <summary>
        /// Counts how many times |Value| must be multiplied by 10 to reach 10^(DesiredCapacity-1),
        /// capped at DesiredCapacity. Example with capacity 3: 0.05 steps through 0.5, 5 and 50 and
        /// stops at the cap, giving 3; 12.3 needs one step to 123, giving 1; 500 gives 0. NaN or a
        /// capacity outside 1..12 returns -1, and zero returns DesiredCapacity - 1.
        /// </summary>
        public static int GetDesiredTolerance(this double Value, int DesiredCapacity)
        {
            if(double.IsNaN(Value) || DesiredCapacity < 1 || DesiredCapacity > 12)
            {
                return -1;
            }
            else
            {
                if(Value < 0)
                {
                    Value = Math.Abs(Value);
                }
                if(Value == 0)
                {
                    return DesiredCapacity - 1;
                }
                else
                {
                    double TestCapacity = Math.Pow(10, DesiredCapacity - 1);
                    int Tol = 0;
                    while(Value < TestCapacity)
                    {
                        Value *= 10;
                        Tol += 1;
                        if(Tol >= DesiredCapacity)
                        {
                            break;
                        }
                    }
                    return Tol;
                }
            }
        }

        /// <summary>
        /// Finds the two centers of circles of the given radius through both points, in the XY
        /// plane with Z set to 0. CentralAngleHalfCos holds the plan chord length d. Base holds
        /// sqrt(R² - (d/2)²), the distance from the chord midpoint to each center, which is applied
        /// along the perpendicular (dy/d, -dx/d) in both directions. Example: (0,0), (2,0) and R =
        /// √2 give d = 2 and Base = 1, so the centers are (1,-1) and then (1,1). A radius below d/2
        /// makes Base NaN.
        /// </summary>
        public static Point3dCollection GetCircleCenter(Point3d Pt1, Point3d Pt2, double Radius)
        {
            Point3dCollection Result = new Point3dCollection();
            double CentralAngleHalfCos = Math.Sqrt(Math.Pow(Pt1.X - Pt2.X, 2) + Math.Pow(Pt1.Y - Pt2.Y, 2));
            double Base = Math.Sqrt(Math.Pow(Radius, 2) - Math.Pow(CentralAngleHalfCos / 2, 2));
            double Center1X = Pt1.X + (Pt2.X - Pt1.X) / 2 + (Base * (Pt2.Y - Pt1.Y)) / CentralAngleHalfCos;
            double Center1Y = Pt1.Y + (Pt2.Y - Pt1.Y) / 2 - (Base * (Pt2.X - Pt1.X)) / CentralAngleHalfCos;
            double Center2X = Pt1.X + (Pt2.X - Pt1.X) / 2 - (Base * (Pt2.Y - Pt1.Y)) / CentralAngleHalfCos;
            double Center2Y = Pt1.Y + (Pt2.Y - Pt1.Y) / 2 + (Base * (Pt2.X - Pt1.X)) / CentralAngleHalfCos;
            Result.Add(new Point3d(Center1X, Center1Y, 0));
            Result.Add(new Point3d(Center2X, Center2Y, 0));
            return Result;

        }
        
        /// <summary>
        /// Moves Radius units from Center toward Target in plan, keeping Center.Z. Example: Center
        /// (0,0), Target (3,4) and Radius 10 give AB = 5 and the point (6,8). A Target at Center's
        /// XY makes AB zero and the coordinates NaN.
        /// </summary>
        public static Point3d GetPointOnCircle(Point3d Center, Point3d Target, double Radius)
        {
            double AB = Math.Sqrt(Math.Pow(Target.X - Center.X, 2) + Math.Pow(Target.Y - Center.Y, 2));
            double KX = Center.X + (Target.X - Center.X) / AB * Radius;
            double KY = Center.Y + (Target.Y - Center.Y) / AB * Radius;
            return new Point3d(KX, KY, Center.Z);
        }

        /// <summary>
        /// Only points inside or on the triangle in plan are evaluated; all others return (false,
        /// 0). A, B and C are the components of the normal of the plane through the three vertices,
        /// and D is its offset. The plane is therefore Ax + By + Cz + D = 0, and z is solved at
        /// Point's X and Y.
        /// </summary>
        public static LogicDouble GetZPositionPointInTriangle_Fail(Point3d pt1, Point3d pt2, Point3d pt3, Point3d Point)
        {
            LogicDouble Result = new LogicDouble(false, 0);
            if(IsPointIntoTriangle_VectorMultiplicationFormula(pt1, pt2, pt3, Point))
            {
                try
                {
                    double A = pt1.Y * (pt2.Z - pt3.Z) + pt2.Y * (pt3.Z - pt1.Z) + pt3.Y * (pt1.Z - pt2.Z);
                    double B = pt1.Z * (pt2.X - pt3.X) + pt2.Z * (pt3.X - pt1.X) + pt3.Z * (pt1.X - pt2.X);
                    double C = pt1.X * (pt2.Y - pt3.Y) + pt2.X * (pt3.Y - pt1.Y) + pt3.X * (pt1.Y - pt2.Y);
                    double D = -1 * (pt1.X * (pt2.Y * pt3.Z - pt3.Y * pt2.Z) + pt2.X * (pt3.Y * pt1.Z - pt1.Y * pt3.Z) + pt3.X * (pt1.Y * pt2.Z - pt2.Y * pt1.Z));
                    Result.Value = (-A * Point.X - B * Point.Y - D) / C;
                    Result.Flag = true;
                }
                catch
                {
                    Result = new LogicDouble(false, 0);
                }
            }
            return Result;
        }

        /// <summary>
        /// Area of the triangle's projection onto XY by Heron's formula, from side lengths a, b, c
        /// and half-perimeter p. Example: sides 3, 4 and 5 give p = 6 and sqrt(6·3·2·1) = 6.
        /// </summary>
        public static double GetPlanarTriangleSquare(Point3d pt1, Point3d pt2, Point3d pt3)
        {
            Point2d Pt2D1 = new Point2d(pt1.X, pt1.Y);
            Point2d Pt2D2 = new Point2d(pt2.X, pt2.Y);
            Point2d Pt2D3 = new Point2d(pt3.X, pt3.Y);
            double a = Pt2D1.GetDistanceTo(Pt2D2);
            double b = Pt2D2.GetDistanceTo(Pt2D3);
            double c = Pt2D1.GetDistanceTo(Pt2D3);
            double p = (a + b + c) / 2;
            return Math.Sqrt(p * (p - a) * (p - b) * (p - c));
        }

        /// <summary>
        /// A, B and C are the barycentric weights of Point for pt1, pt2 and pt3 in plan. When all
        /// three are non-negative the point is inside or on an edge, and Z is then interpolated
        /// from the vertex Z values. Example: vertices (0,0,0), (2,0,2), (0,2,4) and Point
        /// (0.5,0.5) give Denominator 4, weights 0.5, 0.25 and 0.25, and Z = 1.5. A collinear
        /// triangle makes Denominator zero and every weight NaN, so every test fails and Flag is
        /// not set.
        /// </summary>
        public static LogicDouble IsPointIntoTriangle_BarycentricCoordinates(Point3d pt1, Point3d pt2, Point3d pt3, Point3d Point)
        {
            LogicDouble Result = new LogicDouble();
            try
            {
                double Denominator = (pt2.Y - pt3.Y) * (pt1.X - pt3.X) + (pt3.X - pt2.X) * (pt1.Y - pt3.Y);
                double A = (pt2.Y - pt3.Y) * (Point.X - pt3.X) + (pt3.X - pt2.X) * (Point.Y - pt3.Y);
                A /= Denominator;
                double B = (pt3.Y - pt1.Y) * (Point.X - pt3.X) + (pt1.X - pt3.X) * (Point.Y - pt3.Y);
                B /= Denominator;
                double C = 1 - A - B;
                if (A >= 0 && B >= 0 && C >= 0)
                {
                    Result.Value = pt1.Z * A + pt2.Z * B + pt3.Z * C;
                    Result.Flag = true;
                }
            }
            catch
            {
                Result = new LogicDouble();
            }
            return Result;
        }

        /// <summary>
        /// Each term is the 2D cross product of an edge with the vector from Point to that edge's
        /// start. Point is inside or on the boundary when all three terms share a sign, so the test
        /// works for clockwise and counterclockwise vertex order alike. A zero term satisfies both
        /// sign tests.
        /// </summary>
        public static bool IsPointIntoTriangle_VectorMultiplicationFormula(Point3d pt1, Point3d pt2, Point3d pt3, Point3d Point)
        {
            double VectorMultiplication1 = (pt1.X - Point.X) * (pt2.Y - pt1.Y) - (pt2.X - pt1.X) * (pt1.Y - Point.Y);
            double VectorMultiplication2 = (pt2.X - Point.X) * (pt3.Y - pt2.Y) - (pt3.X - pt2.X) * (pt2.Y - Point.Y);
            double VectorMultiplication3 = (pt3.X - Point.X) * (pt1.Y - pt3.Y) - (pt1.X - pt3.X) * (pt3.Y - Point.Y);
            if ((VectorMultiplication1 >= 0 && VectorMultiplication2 >= 0 && VectorMultiplication3 >= 0) || (VectorMultiplication1 <= 0 && VectorMultiplication2 <= 0 && VectorMultiplication3 <= 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Compares the triangle's plan area with the sum of the three triangles Point forms with
        /// its sides. A point outside makes that sum exceed the whole, and equality counts as
        /// inside.
        /// </summary>
        public static bool IsPointIntoTriangle_HeronFormula(Point3d pt1, Point3d pt2, Point3d pt3, Point3d Point)
        {
            Point2d Pt2D = new Point2d(Point.X, Point.Y);
            Point2d Pt2D1 = new Point2d(pt1.X, pt1.Y);
            Point2d Pt2D2 = new Point2d(pt2.X, pt2.Y);
            Point2d Pt2D3 = new Point2d(pt3.X, pt3.Y);
            double St11 = Pt2D1.GetDistanceTo(Pt2D2);
            double St12 = Pt2D2.GetDistanceTo(Pt2D3);
            double St13 = Pt2D1.GetDistanceTo(Pt2D3);
            double St21 = Pt2D.GetDistanceTo(Pt2D1);
            double St22 = Pt2D.GetDistanceTo(Pt2D2);
            double St23 = Pt2D.GetDistanceTo(Pt2D3);
            double p13 = (St11 + St21 + St22) / 2;
            double S13 = Math.Sqrt(p13 * (p13 - St11) * (p13 - St21) * (p13 - St22));
            double p23 = (St12 + St22 + St23) / 2;
            double S23 = Math.Sqrt(p23 * (p23 - St12) * (p23 - St22) * (p23 - St23));
            double p33 = (St13 + St21 + St23) / 2;
            double S33 = Math.Sqrt(p33 * (p33 - St13) * (p33 - St21) * (p33 - St23));
            double p = (St11 + St12 + St13) / 2;
            double S = Math.Sqrt(p * (p - St11) * (p - St12) * (p - St13));
            if ((S13 + S23 + S33) > S)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Shifts by whole turns into [0, 360). Example: -30 becomes 330 and 725 becomes 5. NaN
        /// passes through unchanged.
        /// </summary>
        public static double GetPositiveAngle(double Angle)
        {
            double Result = Angle;
            while (Result < 0)
            {
                Result += 360;
            }
            while (Result >= 360)
            {
                Result -= 360;
            }
            return Result;
        }

        /// <summary>
        /// Angle is in radians, measured counterclockwise from +Y. The result is Point offset by
        /// -R·sin and R·cos of that angle, with Z kept; the quadrant checks force those signs, so Y
        /// is negative from 90 to 270 degrees and X is negative from 0 to 180. A negative radius
        /// turns the direction by 180 degrees and uses the absolute length. Example: Point (0,0),
        /// radius 10 and Angle π/2 give (-10, about 0).
        /// </summary>
        public static Point3d ConvertPolarToDecart(Point3d Point, double PolarRadius, double Angle)
        {
            double XDelta = 0;
            double YDelta = 0;
            double Angl = ConvertToDegrees(Angle);
            if (PolarRadius < 0)
            {
                Angl -= 180;
                PolarRadius *= (-1);
            }
            Angl = GetPositiveAngle(Angl);
            XDelta = PolarRadius * Math.Sin(ConvertToRadians(Angl));
            YDelta = PolarRadius * Math.Cos(ConvertToRadians(Angl));
            if (Angl >= 90 && Angl <= 270)
            {
                if (YDelta > 0)
                {
                    YDelta *= -1;
                }
            }
            else
            {
                if (YDelta < 0)
                {
                    YDelta *= -1;
                }
            }
            if (Angl >= 0 && Angl <= 180)
            {
                if (XDelta > 0)
                {
                    XDelta *= -1;
                }
            }
            else
            {
                if (XDelta < 0)
                {
                    XDelta *= -1;
                }
            }
            return new Point3d(Point.X + XDelta, Point.Y + YDelta, Point.Z);
        }

        /// <summary>
        /// Angle is the text direction from StartTextPt to DirectionTextPt, counterclockwise from
        /// +Y in degrees within [0, 360). Inside the window (MaxTextSlope, 180 + MaxTextSlope) the
        /// insert point goes Indent units to the direction's right (Angle - 90); otherwise it goes
        /// to the left (Angle + 90). Example: text running along +X gives 270. With MaxTextSlope 10
        /// that is outside the window, so Angle + 90 = 360 folds to 0 and the point lands Indent
        /// units toward +Y.
        /// </summary>
        public static Point3d GetIndentedTextInsertPoint(Point3d StartTextPt, Point3d DirectionTextPt, double Indent, double MaxTextSlope)
        {
            Point3d Result = new Point3d();
            double Angle = GetPlanarAngleToVectorY(StartTextPt, DirectionTextPt);
            Angle = ConvertToDegrees(Angle);
            Angle = GetPositiveAngle(Angle);
            if((Angle > MaxTextSlope) && (Angle < (180 + MaxTextSlope)))
            {
                Result = ConvertPolarToDecart(StartTextPt, Indent, ConvertToRadians(Angle - 90));
            }
            else
            {
                Result = ConvertPolarToDecart(StartTextPt, Indent, ConvertToRadians(Angle + 90));
            }
            return Result;
        }
        
        /// <summary>
        /// Takes the text angle relative to the UCS angle, in degrees normalized to [0, 360). The
        /// text counts as unreadable inside the open window (MaxTextSlope + 90, MaxTextSlope +
        /// 270). Example with MaxTextSlope 0: a relative angle of 45 is readable, 180 is not, and
        /// exactly 90 still is.
        /// </summary>
        public static bool TextIsReadable(double TextAngleDeg, double UCSAngleDeg, double MaxTextSlope)
        {
            bool Result = true;
            double AngleDeg = GetPositiveAngle(TextAngleDeg + 360 - UCSAngleDeg);
            if (AngleDeg > (MaxTextSlope + 90) && AngleDeg < (MaxTextSlope + 270))
            {
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Both overloads ignore Z and measure only the XY distance.
        /// </summary>
        public static double GetPlanarDistance(Point3d pt1, Point3d pt2)
        {
            return GetPlanarDistance(new Point2d(pt1.X, pt1.Y), pt2);
        }

        public static double GetPlanarDistance(Point2d pt1, Point3d pt2)
        {
            Point2d pPt2 = new Point2d(pt2.X, pt2.Y);
            return pt1.GetDistanceTo(pPt2);
        }

        /// <summary>
        /// Treats both inputs as infinite lines and does not check the segment ends. X and Y come
        /// from the lines' XY projections and Z from their YZ projections. s and t are the same XY
        /// cross product with opposite sign, and a zero in s, t or del1tel returns Flag false at
        /// Origin. Example: (0,0,0)-(2,2,2) and (0,2,0)-(2,0,2) give s = 8, t = -8 and del1tel = 8,
        /// and the point (1,1,1).
        /// </summary>
        public static LogicPoint3d Get3dIntersection(Point3d Line1Pt1, Point3d Line1Pt2, Point3d Line2Pt1, Point3d Line2Pt2)
        {
            LogicPoint3d Result = new LogicPoint3d(false, Point3d.Origin);
            double x1 = Line1Pt1.X;
            double y1 = Line1Pt1.Y;
            double z1 = Line1Pt1.Z;
            double x12 = Line1Pt2.X - Line1Pt1.X;
            double y12 = Line1Pt2.Y - Line1Pt1.Y;
            double z12 = Line1Pt2.Z - Line1Pt1.Z;
            double x2 = Line2Pt1.X;
            double y2 = Line2Pt1.Y;
            double z2 = Line2Pt1.Z;
            double x22 = Line2Pt2.X - Line2Pt1.X;
            double y22 = Line2Pt2.Y - Line2Pt1.Y;
            double z22 = Line2Pt2.Z - Line2Pt1.Z;

            double s = y12 * x22 - y22 * x12;
            double t = x12 * y22 - x22 * y12;
            double del1tel = y12 * z22 - y22 * z12;
            if(s != 0 && t != 0 && del1tel != 0)
            {
                double x = (x1 * y12 * x22 - x2 * y22 * x12 - y1 * x12 * x22 + y2 * x12 * x22) / s;
                double y = (y1 * x12 * y22 - y2 * x22 * y12 - x1 * y12 * y22 + x2 * y12 * y22) / t;
                double k = (z1 * y12 * z22 - z2 * y22 * z12 - y1 * z12 * z22 + y2 * z12 * z22) / del1tel;
                Result.Value = new Point3d(x, y, k);
                Result.Flag = true;
            }
            return Result;
        }

        /// <summary>
        /// Returns the counterclockwise sweep in plan from BasePt→Pt1 to BasePt→Pt2, in radians
        /// within [0, 2π). Vector.AngleBetween gives signed degrees in (-180, 180]. Non-positive
        /// values gain 360, and ConvertToRadians folds 360 back to 0. Example: Pt1 along +X and Pt2
        /// along -Y give -90, then 270, then 3π/2.
        /// </summary>
        public static double GetPlanarAngle(Point3d BasePt, Point3d Pt1, Point3d Pt2)
        {
            double AngleInDegrees = 0;
            Vector Vect1 = new Vector(Pt1.X - BasePt.X, Pt1.Y - BasePt.Y);
            Vector Vect2 = new Vector(Pt2.X - BasePt.X, Pt2.Y - BasePt.Y);
            double Angle = Vector.AngleBetween(Vect1, Vect2);
            if (Angle > 0)
            {
                AngleInDegrees = ConvertToRadians(Angle);
            }
            else
            {
                AngleInDegrees = ConvertToRadians(Angle + 360);
            }
            return AngleInDegrees;
        }

        /// <summary>
        /// The reference point 10 units along +X only fixes a direction. The result is the radian
        /// angle from +X counterclockwise to Pt1.
        /// </summary>
        public static double GetPlanarAngleToVectorX(Point3d BasePt, Point3d Pt1)
        {
            Point3d Pt2 = new Point3d(BasePt.X + 10, BasePt.Y, 0);
            return GetPlanarAngle(BasePt, Pt2, Pt1);
        }

        /// <summary>
        /// Same as GetPlanarAngleToVectorX, but measured from +Y.
        /// </summary>
        public static double GetPlanarAngleToVectorY(Point3d BasePt, Point3d Pt1)
        {
            Point3d Pt2 = new Point3d(BasePt.X, BasePt.Y + 10, 0);
            return GetPlanarAngle(BasePt, Pt2, Pt1);
        }

        /// <summary>
        /// Returns, in degrees rather than radians, the vertical angle of the Z rise over the plan
        /// distance between the points. A falling line is negative unless AlwaysPositive is set.
        /// Example: a plan distance of 100 and a rise of 1 give about 0.573 degrees.
        /// </summary>
        public static double GetSlope(Point3d BasePt, Point3d DirectionPt, bool AlwaysPositive)
        {
            double Distance = GetPlanarDistance(BasePt, DirectionPt);
            Vector Vect1 = new Vector(Distance, 0);
            Vector Vect2 = new Vector(Distance, DirectionPt.Z - BasePt.Z);
            double Result = Vector.AngleBetween(Vect1, Vect2);
            if (AlwaysPositive)
            {
                if (Result < 0)
                {
                    Result *= (-1);
                }
            }
            return Result;
        }

        /// <summary>
        /// Exact component equality with no tolerance; NaN components never match.
        /// </summary>
        public static bool PointsAreEqual(Point3d Pt1, Point3d Pt2)
        {
            bool Result = false;
            if(Pt1.X == Pt2.X)
            {
                if(Pt1.Y == Pt2.Y)
                {
                    if(Pt1.Z == Pt2.Z)
                    {
                        Result = true;
                    }
                }
            }
            return Result;
        }

        public static bool PointsAreEqual(Point2d Pt1, Point2d Pt2)
        {
            bool Result = false;
            if (Pt1.X == Pt2.X)
            {
                if (Pt1.Y == Pt2.Y)
                {
                    Result = true;
                }
            }
            return Result;
        }

        /// <summary>
        /// X and Y must each differ by strictly less than 10^-Precision; Z is ignored. A Precision
        /// outside 0..15 returns false. Example: Precision 3 gives a limit of about 0.001, so
        /// offsets of 0.0005 match and offsets of 0.002 do not.
        /// </summary>
        public static bool EqualPlanarPosition(Point3d pt1, Point3d pt2, int Precision)
        {
            bool Result = false;
            if(Precision >= 0 && Precision <= 15)
            {
                double Dx = Math.Abs(pt1.X - pt2.X);
                double Dy = Math.Abs(pt1.Y - pt2.Y);
                double Delta = Math.Pow(0.1, Precision);
                if(Dx < Delta && Dy < Delta)
                {
                    Result = true;
                }
            }
            return Result;
        }

        /// <summary>
        /// The Z of 0 has no effect, because the comparison reads only X and Y.
        /// </summary>
        public static bool EqualPlanarPosition(Point2d pt1, Point3d pt2, int Precision)
        {
            return EqualPlanarPosition(new Point3d(pt1.X, pt1.Y, 0), pt2, Precision);
        }

        /// <summary>
        /// Rounds both values to Precision decimals with banker's rounding and compares the
        /// results. Example at Precision 0: 2.5 and 1.6 both round to 2 and match, while 2.5 and
        /// 3.4 round to 2 and 3 and don't. A Precision outside 0..15, the range Math.Round accepts,
        /// returns false.
        /// </summary>
        public static bool EqualValues(double X, double Y, int Precision)
        {
            bool Result = false;
            if(Precision >= 0 && Precision <= 15)
            {
                try
                {
                    double RoundX = Math.Round(X, Precision, MidpointRounding.ToEven);
                    double RoundY = Math.Round(Y, Precision, MidpointRounding.ToEven);
                    if(RoundX == RoundY)
                    {
                        Result = true;
                    }
                }
                catch
                {
                    Result = false;
                }
            }
            return Result;
        }

        /// <summary>
        /// Removes whole turns until the value lies in (-360, 360), keeping its sign, and then
        /// converts. Example: 720 gives 0 and -450 gives -π/2.
        /// </summary>
        public static double ConvertToRadians(double Degrees)
        {
            while (Degrees >= 360)
            {
                Degrees -= 360;
            }
            while (Degrees <= -360)
            {
                Degrees += 360;
            }
            return Math.PI * Degrees / 180;
        }

        /// <summary>
        /// No normalization is done: 3π gives 540.
        /// </summary>
        public static double ConvertToDegrees(double Radians)
        {
            return (Radians * 180 / Math.PI);
        }

        /// <summary>
        /// Negative odd values leave a remainder of -1, so they also return false.
        /// </summary>
        public static bool IsEven(int Value)
        {
            if(Value % 2 == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Min plus half the span equals the average of the coordinates, in either point order.
        /// </summary>
        public static Point2d GetMidPoint(Point2d Pt1, Point2d Pt2)
        {
            double X = (Math.Max(Pt1.X, Pt2.X) - Math.Min(Pt1.X, Pt2.X)) / 2 + Math.Min(Pt1.X, Pt2.X);
            double Y = (Math.Max(Pt1.Y, Pt2.Y) - Math.Min(Pt1.Y, Pt2.Y)) / 2 + Math.Min(Pt1.Y, Pt2.Y);
            return new Point2d(X, Y);
        }

        /// <summary>
        /// Both branches give Pt1 + Ratio·(Pt2 - Pt1) per axis. The first branch divides by B =
        /// 1/Ratio; the second starts from Pt2 and divides by A = 1/(1 - Ratio). Example: Pt1
        /// (0,10), Pt2 (10,0) and Ratio 0.25 give X = 10/4 = 2.5 and Y = 10·0.75 = 7.5. A Ratio of
        /// 0 or 1 makes B or A infinite, and the branch that uses it still lands on Pt1 or Pt2.
        /// </summary>
        public static Point2d GetRatioPoint(Point2d Pt1, Point2d Pt2, double Ratio)
        {
            double B = 1 / Ratio;
            double A = 1 / (1 - Ratio);
            double X = 0;
            double Y = 0;
            if(Pt2.X > Pt1.X)
            {
                X = (Pt2.X - Pt1.X) / B + Pt1.X;
            }
            else
            {
                X = (Pt1.X - Pt2.X) / A + Pt2.X;
            }
            if (Pt2.Y > Pt1.Y)
            {
                Y = (Pt2.Y - Pt1.Y) / B + Pt1.Y;
            }
            else
            {
                Y = (Pt1.Y - Pt2.Y) / A + Pt2.Y;
            }
            return new Point2d(X, Y);
        }

        /// <summary>
        /// Reads indexes 0 to 3 as a quadrilateral's corners and returns eight points, two per side
        /// in the order 0-1, 1-2, 2-3, 3-0, at Ratio and 1 - Ratio from each side's start. When
        /// side 0-1 is longer than side 1-2, sides 0-1 and 2-3 take LongRatio; otherwise, including
        /// equal lengths, sides 1-2 and 3-0 take it. Fewer than four points make the indexer fail.
        /// </summary>
        public static Point2dCollection GetRhombPoints(Point2dCollection Points, double LongRatio, double ShortRatio)
        {
            Point2dCollection Result = new Point2dCollection();
            double LongSegmentLength = Points[0].GetDistanceTo(Points[1]);
            double ShortSegmentLength = Points[1].GetDistanceTo(Points[2]);
            if(LongSegmentLength > ShortSegmentLength)
            {
                Result.Add(GetRatioPoint(Points[0], Points[1], LongRatio));
                Result.Add(GetRatioPoint(Points[0], Points[1], (1 - LongRatio)));
                Result.Add(GetRatioPoint(Points[1], Points[2], ShortRatio));
                Result.Add(GetRatioPoint(Points[1], Points[2], (1 - ShortRatio)));
                Result.Add(GetRatioPoint(Points[2], Points[3], LongRatio));
                Result.Add(GetRatioPoint(Points[2], Points[3], (1 - LongRatio)));
                Result.Add(GetRatioPoint(Points[3], Points[0], ShortRatio));
                Result.Add(GetRatioPoint(Points[3], Points[0], (1 - ShortRatio)));
            }
            else
            {
                Result.Add(GetRatioPoint(Points[0], Points[1], ShortRatio));
                Result.Add(GetRatioPoint(Points[0], Points[1], (1 - ShortRatio)));
                Result.Add(GetRatioPoint(Points[1], Points[2], LongRatio));
                Result.Add(GetRatioPoint(Points[1], Points[2], (1 - LongRatio)));
                Result.Add(GetRatioPoint(Points[2], Points[3], ShortRatio));
                Result.Add(GetRatioPoint(Points[2], Points[3], (1 - ShortRatio)));
                Result.Add(GetRatioPoint(Points[3], Points[0], LongRatio));
                Result.Add(GetRatioPoint(Points[3], Points[0], (1 - LongRatio)));
            }
            return Result;
        }

        /// <summary>
        /// Unlike GetMax, an empty list gives NaN and a null list throws at Count. The scan starts
        /// from the first entry, so a leading NaN stays the result while later NaNs are skipped.
        /// </summary>
        public static double Max(List<double> Values)
        {
            double MaxValue = double.NaN;
            if(Values.Count > 0)
            {
                MaxValue = Values[0];
                foreach(double Vaue in Values)
                {
                    if(Vaue > MaxValue)
                    {
                        MaxValue = Vaue;
                    }
                }
            }
            return MaxValue;
        }

        /// <summary>
        /// Follows the same rules as Max, with the comparison reversed.
        /// </summary>
        public static double Min(List<double> Values)
        {
            double MinValue = double.NaN;
            if (Values.Count > 0)
            {
                MinValue = Values[0];
                foreach (double Vaue in Values)
                {
                    if (Vaue < MinValue)
                    {
                        MinValue = Vaue;
                    }
                }
            }
            return MinValue;
        }

        /// <summary>
        /// Counts the characters after the decimal separator for text GetLogicDouble accepts, and
        /// returns 0 otherwise. The DefaultCulture separator is tried first and counts only when
        /// the split yields exactly two parts; otherwise AltCulture's separator is tried the same
        /// way. Example with '.' as separator: "12.345" gives 3 and "12" gives 0.
        /// </summary>
        public static int GetDigitCapacity(string Value)
        {
            int DigitCapacity = 0;
            bool FlagIsReaded = false;
            if (GetLogicDouble(Value).Flag)
            {
                if (CultureManager.DefaultCulture != null)
                {
                    try
                    {
                        string[] StringValue = Value.Split(CultureManager.DefaultCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0]);
                        if (StringValue.Length == 2)
                        {
                            DigitCapacity = StringValue[1].Length;
                            FlagIsReaded = true;
                        }
                    }
                    catch
                    {
                        DigitCapacity = 0;
                        FlagIsReaded = false;
                    }
                }

                if (!FlagIsReaded)
                {
                    if (CultureManager.AltCulture != null)
                    {
                        try
                        {
                            string[] StringValue = Value.Split(CultureManager.AltCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0]);
                            if (StringValue.Length == 2)
                            {
                                DigitCapacity = StringValue[1].Length;
                                FlagIsReaded = true;
                            }
                        }
                        catch
                        {
                            DigitCapacity = 0;
                            FlagIsReaded = false;
                        }
                    }
                }
            }

            return DigitCapacity;
        }

        /// <summary>
        /// Formats with DefaultCulture, so the first split uses a matching separator. Example:
        /// 0.125 gives 3. A null DefaultCulture returns 0.
        /// </summary>
        public static int GetDigitCapacity(double Value)
        {
            int DigitCapacity = 0;
            if (CultureManager.DefaultCulture != null)
            {
                DigitCapacity = GetDigitCapacity(Value.ToString(CultureManager.DefaultCulture));
            }
            return DigitCapacity;
        }

        /// <summary>
        /// Returns the larger count; the three overloads differ only in which argument is text.
        /// </summary>
        public static int GetMaxDigitCapacity(double Value1, double Value2)
        {
            int Capacity1 = GetDigitCapacity(Value1);
            int Capacity2 = GetDigitCapacity(Value2);
            if(Capacity1 > Capacity2)
            {
                return Capacity1;
            }
            return Capacity2;
        }

        public static int GetMaxDigitCapacity(string Value1, string Value2)
        {
            int Capacity1 = GetDigitCapacity(Value1);
            int Capacity2 = GetDigitCapacity(Value2);
            if (Capacity1 > Capacity2)
            {
                return Capacity1;
            }
            return Capacity2;
        }

        public static int GetMaxDigitCapacity(double Value1, string Value2)
        {
            int Capacity1 = GetDigitCapacity(Value1);
            int Capacity2 = GetDigitCapacity(Value2);
            if (Capacity1 > Capacity2)
            {
                return Capacity1;
            }
            return Capacity2;
        }

        /// <summary>
        /// Drops a point only when it repeats the last kept point, so repeats that are not adjacent
        /// stay. Each coordinate pair is compared with EqualValues at the larger decimal count of
        /// the two values. Example: 1.25 against 1.2 is compared at 2 decimals as 1.25 and 1.20, so
        /// the point is kept. A count above 15 makes EqualValues return false, which also keeps the
        /// point.
        /// </summary>
        public static List<Point3d> ExcludeDuplicatePoints(List<Point3d> OriginalPointList)
        {

            List<Point3d> ExportPointL = new List<Point3d>();
            if(OriginalPointList != null)
            {
                // A list of zero or one point is copied as is.
                if(OriginalPointList.Count > 1)
                {
                    try
                    {
                        for (int i = 0; i < OriginalPointList.Count; i++)
                        {
                            if (ExportPointL.Count > 0)
                            {
                                int MaxXCapacity = Evaluations.GetMaxDigitCapacity(OriginalPointList[i].X, ExportPointL[ExportPointL.Count - 1].X);
                                int MaxYCapacity = Evaluations.GetMaxDigitCapacity(OriginalPointList[i].Y, ExportPointL[ExportPointL.Count - 1].Y);
                                int MaxZCapacity = Evaluations.GetMaxDigitCapacity(OriginalPointList[i].Z, ExportPointL[ExportPointL.Count - 1].Z);
                                if (Evaluations.EqualValues(OriginalPointList[i].X, ExportPointL[ExportPointL.Count - 1].X, MaxXCapacity))
                                {
                                    if (Evaluations.EqualValues(OriginalPointList[i].Y, ExportPointL[ExportPointL.Count - 1].Y, MaxYCapacity))
                                    {
                                        if (Evaluations.EqualValues(OriginalPointList[i].Z, ExportPointL[ExportPointL.Count - 1].Z, MaxZCapacity))
                                        {
                                            continue;
                                        }
                                    }
                                }
                                ExportPointL.Add(OriginalPointList[i]);
                            }
                            else
                            {
                                ExportPointL.Add(OriginalPointList[i]);
                            }
                        }
                    }
                    catch
                    {
                        // On any exception the filtering is dropped, and a plain copy of the input
                        // is returned.
                        ExportPointL = new List<Point3d>();
                        for(int i = 0; i < OriginalPointList.Count; i++)
                        {
                            ExportPointL.Add(OriginalPointList[i]);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < OriginalPointList.Count; i++)
                    {
                        ExportPointL.Add(OriginalPointList[i]);
                    }
                }
            }
            else
            {
                // Null input yields null, not an empty list.
                ExportPointL = null;
            }
            return ExportPointL;            
        }

        /// <summary>
        /// Both strings must parse; the result is PK·100 + Plus. Example: "12" and "35.5" give
        /// 1235.5.
        /// </summary>
        public static LogicDouble GetPicketageFromStrings(string PK, string Plus)
        {
            LogicDouble PkLD = Evaluations.GetLogicDouble(PK);
            LogicDouble PlusLD = Evaluations.GetLogicDouble(Plus);
            LogicDouble Result = new LogicDouble(false, 0);
            if (PkLD.Flag && PlusLD.Flag)
            {
                Result.Flag = true;
                Result.Value = PkLD.Value * 100 + PlusLD.Value;
            }
            return Result;
        }

        /// <summary>
        /// Tangent of the radian angle GetPlanarAngle returns at BackPoint, swept counterclockwise
        /// from CenterCurvePoint's direction to ForwardPoint's. Example: BackPoint (0,0),
        /// CenterCurvePoint (1,0) and ForwardPoint (1,1) give π/4 and a result of 1.
        /// </summary>
        public static double GetSegmentBulge(Point3d BackPoint, Point3d CenterCurvePoint, Point3d ForwardPoint)
        {
            return Math.Tan(Evaluations.GetPlanarAngle(BackPoint, CenterCurvePoint, ForwardPoint));
        }
    }
}
