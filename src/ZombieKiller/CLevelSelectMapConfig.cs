/*
 * Holds the fixed route of level markers on the level-select map and turns a level index into a
 * position inside the scrollable content. Init fills a list with 200 hand-placed points, and every
 * other method reads that list, so Init must run first. Init must also run only once, because a
 * second call appends the same 200 points again and doubles the count. Level indices past the last
 * point wrap round: the same shape repeats in cycles laid end to end along x, each shifted by the
 * straight-line span of one cycle plus a fixed gap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
    public class CLevelSelectMapConfig : CExtendedMonoBehaviour
    {
        /// <summary>
        /// Order matters: a point's list position is its level index within a cycle, so inserting
        /// or reordering a point shifts every later level on the map.
        /// </summary>
        private List<CMapPoint> mapPoints = new List<CMapPoint>();
        /// <summary>
        /// Public, so Unity serializes it and an Inspector value replaces the 175 default; it is
        /// added once per completed cycle, both in GetPositionOfPointInContent and in
        /// GetBetweenCyclesDistance.
        /// </summary>
        public float betweenCyclesDistance = 175f;

        /// <summary>
        /// Coordinates are in content units, with y between -310 and 292. x is not strictly
        /// increasing, because the route doubles back in places (505 then 400). The first and last
        /// points set the cycle span used by GetDistanceFirstLast, so editing either one moves
        /// every level in later cycles.
        /// </summary>
        public void Init()
        {
            AddMapPoint(0, 49);
            AddMapPoint(30, 198);
            AddMapPoint(180, 220);
            AddMapPoint(250, 100);
            AddMapPoint(400, 50);
            AddMapPoint(505, -49);
            AddMapPoint(400, -153);
            AddMapPoint(465, -271);
            AddMapPoint(590, -289);
            AddMapPoint(750, -130);
            AddMapPoint(820, 70);
            AddMapPoint(1160, 220);
            AddMapPoint(1350, 250);
            AddMapPoint(1520, 190);
            AddMapPoint(1652, 112);
            AddMapPoint(1670, -20);
            AddMapPoint(1490, -59);
            AddMapPoint(1420, -180);
            AddMapPoint(1500, -270);
            AddMapPoint(1650, -170);
            AddMapPoint(1920, -190);
            AddMapPoint(2250, -230);
            AddMapPoint(2390, -310);
            AddMapPoint(2570, -250);
            AddMapPoint(2620, -100);
            AddMapPoint(2550, 70);
            AddMapPoint(2650, 180);
            AddMapPoint(2800, 250);
            AddMapPoint(2920, 180);
            AddMapPoint(2870, 50);
            AddMapPoint(2970, -210);
            AddMapPoint(3250, -280);
            AddMapPoint(3292, 100);
            AddMapPoint(3351, 224);
            AddMapPoint(3500, 270);
            AddMapPoint(3620, 220);
            AddMapPoint(3720, 120);
            AddMapPoint(3642, 0);
            AddMapPoint(3690, -120);
            AddMapPoint(3860, -159);
            AddMapPoint(4150, -230);
            AddMapPoint(4387, -220);
            AddMapPoint(4520, -290);
            AddMapPoint(4660, -310);
            AddMapPoint(4820, -270);
            AddMapPoint(4890, -150);
            AddMapPoint(4750, -60);
            AddMapPoint(4690, 50);
            AddMapPoint(4770, 152);
            AddMapPoint(4921, 227);
            AddMapPoint(5075, 230);
            AddMapPoint(5170, 50);
            AddMapPoint(5220, -50);
            AddMapPoint(5280, -168);
            AddMapPoint(5400, -250);
            AddMapPoint(5550, -300);
            AddMapPoint(5690, -256);
            AddMapPoint(5790, -150);
            AddMapPoint(5900, -50);
            AddMapPoint(6070, 70);
            AddMapPoint(6290, -150);
            AddMapPoint(6500, -250);
            AddMapPoint(6680, -235);
            AddMapPoint(6810, -120);
            AddMapPoint(6890, 100);
            AddMapPoint(7020, 180);
            AddMapPoint(7180, 90);
            AddMapPoint(7150, -50);
            AddMapPoint(7020, -155);
            AddMapPoint(7110, -255);
            AddMapPoint(7320, -210);
            AddMapPoint(7420, -90);
            AddMapPoint(7450, 30);
            AddMapPoint(7570, 170);
            AddMapPoint(7700, 250);
            AddMapPoint(7860, 200);
            AddMapPoint(7950, 55);
            AddMapPoint(7790, -50);
            AddMapPoint(7820, -200);
            AddMapPoint(7980, -220);
            AddMapPoint(8200, -100);
            AddMapPoint(8250, 255);
            AddMapPoint(8420, 292);
            AddMapPoint(8530, 210);
            AddMapPoint(8610, 80);
            AddMapPoint(8570, -50);
            AddMapPoint(8520, -180);
            AddMapPoint(8630, -280);
            AddMapPoint(8840, -258);
            AddMapPoint(9000, -160);
            AddMapPoint(9120, 20);
            AddMapPoint(9202, 110);
            AddMapPoint(9300, 220);
            AddMapPoint(9450, 260);
            AddMapPoint(9550, 150);
            AddMapPoint(9500, 0);
            AddMapPoint(9520, -170);
            AddMapPoint(9670, -245);
            AddMapPoint(9850, -195);
            AddMapPoint(10092, -190);
            AddMapPoint(10320, -50);
            AddMapPoint(10620, 200);
            AddMapPoint(10820, 210);
            AddMapPoint(11000, 230);
            AddMapPoint(11200, 150);
            AddMapPoint(11220, 0);
            AddMapPoint(11150, -150);
            AddMapPoint(11280, -270);
            AddMapPoint(11400, -180);
            AddMapPoint(11520, -70);
            AddMapPoint(11650, -20);
            AddMapPoint(11810, -80);
            AddMapPoint(11920, -200);
            AddMapPoint(12070, -250);
            AddMapPoint(12200, -50);
            AddMapPoint(12310, 50);
            AddMapPoint(12420, 150);
            AddMapPoint(12550, 200);
            AddMapPoint(12690, 120);
            AddMapPoint(12800, 0);
            AddMapPoint(12920, -130);
            AddMapPoint(13050, -220);
            AddMapPoint(13200, -270);
            AddMapPoint(13350, -250);
            AddMapPoint(13500, -150);
            AddMapPoint(13630, 0);
            AddMapPoint(13880, -50);
            AddMapPoint(14000, -150);
            AddMapPoint(14120, -220);
            AddMapPoint(14280, -250);
            AddMapPoint(14410, -180);
            AddMapPoint(14550, -110);
            AddMapPoint(14680, -180);
            AddMapPoint(14820, -250);
            AddMapPoint(14990, -270);
            AddMapPoint(15110, -200);
            AddMapPoint(15220, -100);
            AddMapPoint(15332, -20);
            AddMapPoint(15450, 30);
            AddMapPoint(15570, -30);
            AddMapPoint(15760, -150);
            AddMapPoint(15900, -200);
            AddMapPoint(16050, -220);
            AddMapPoint(16225, -150);
            AddMapPoint(16320, -20);
            AddMapPoint(16400, 80);
            AddMapPoint(16520, 140);
            AddMapPoint(16660, 150);
            AddMapPoint(16822, 70);
            AddMapPoint(16930, 0);
            AddMapPoint(16990, 159);
            AddMapPoint(17230, 198);
            AddMapPoint(17380, 220);
            AddMapPoint(17450, 100);
            AddMapPoint(17600, 50);
            AddMapPoint(17705, -49);
            AddMapPoint(17600, -153);
            AddMapPoint(17665, -271);
            AddMapPoint(17790, -289);
            AddMapPoint(17950, -130);
            AddMapPoint(18020, 70);
            AddMapPoint(18360, 220);
            AddMapPoint(18550, 250);
            AddMapPoint(18720, 190);
            AddMapPoint(18852, 112);
            AddMapPoint(18870, -20);
            AddMapPoint(18690, -59);
            AddMapPoint(18620, -180);
            AddMapPoint(18700, -270);
            AddMapPoint(18850, -170);
            AddMapPoint(19120, -190);
            AddMapPoint(19450, -230);
            AddMapPoint(19690, -310);
            AddMapPoint(19870, -250);
            AddMapPoint(20000, -30);
            AddMapPoint(20220, 150);
            AddMapPoint(20420, 200);
            AddMapPoint(20560, 220);
            AddMapPoint(20680, 135);
            AddMapPoint(20800, 30);
            AddMapPoint(20920, -120);
            AddMapPoint(21110, -160);
            AddMapPoint(21270, -250);
            AddMapPoint(21420, -270);
            AddMapPoint(21640, -250);
            AddMapPoint(21710, -70);
            AddMapPoint(21820, 50);
            AddMapPoint(22030, 90);
            AddMapPoint(22142, 170);
            AddMapPoint(22320, 250);
            AddMapPoint(22520, 150);
            AddMapPoint(22620, -10);
            AddMapPoint(22750, -70);
            AddMapPoint(22900, -170);
            AddMapPoint(23060, -210);
            AddMapPoint(23180, -130);
            AddMapPoint(23300, -20);
            AddMapPoint(23440, 50);
            AddMapPoint(23590, 170);
            // Last point of a cycle; together with (0, 49) it fixes the cycle span at about
            // 23860.5.
            AddMapPoint(23860, 210);
        }

        /// <summary>
        /// Splits the index into a cycle number and a position within the cycle. Example with the
        /// 200 points above: pIndex 205 gives cycle 1 and local index 5, the point (505, -49); x
        /// becomes 505 + 23860.5 + 175 + 200 ≈ 24740.5 and y stays -49. pIndex must be zero or
        /// more, since for -1 C# gives quotient 0 and remainder -1, which the list indexer rejects.
        /// </summary>
        public Vector2 GetPositionOfPointInContent(int pIndex)
        {
            // Integer division, so an empty list (Init not yet called) makes this throw
            // DivideByZeroException.
            int lCycleIndex = pIndex / mapPoints.Count;
            
            // The remainder is always below Count for a non-negative index, so GetMapPoint's null
            // branch is not reached from here.
            Vector2 lMapPointPosition = GetMapPoint(pIndex % mapPoints.Count).position;
            // The constant 200 shifts every point right by the same amount, including cycle 0; y
            // is never changed, so each cycle has the same vertical shape.
            Vector2 lPosition = new Vector2(lMapPointPosition.x + lCycleIndex * GetDistanceFirstLast() + betweenCyclesDistance * lCycleIndex + 200, lMapPointPosition.y);
            return lPosition;
        }

        /// <summary>
        /// Counts only whole cycles, by integer division: 450 levels with 200 points gives 2 × 175
        /// = 350, and any count under 200 gives 0. Like the position method, this divides by zero
        /// before Init.
        /// </summary>
        public float GetBetweenCyclesDistance(int pNumOfLevels)
        {
            return (pNumOfLevels / mapPoints.Count) * betweenCyclesDistance;
        }

        /// <summary>
        /// Returns the number of points in one cycle, not a total of levels; indices at or above
        /// this value wrap into later cycles.
        /// </summary>
        public int GetLevelsCount()
        {
            return mapPoints.Count;
        }

        /// <summary>
        /// Uses the straight line between the first and last points, not the length of the route,
        /// so y counts too: (0, 49) to (23860, 210) is about 23860.5. An empty list gives 0.
        /// </summary>
        public float GetDistanceFirstLast()
        {
            if (mapPoints.Count > 0)
            {
                return Vector2.Distance(mapPoints[0].position, mapPoints[mapPoints.Count - 1].position);
            }

            return 0f;
        }

        /// <summary>
        /// Only the upper end is checked; on a miss it logs and returns null, so a caller that
        /// reads position from the result would then fail.
        /// </summary>
        private CMapPoint GetMapPoint(int pIndex)
        {
            if ((pIndex + 1) > mapPoints.Count)
            {
                CDebug.LogError("Point with " + pIndex + " is not set.");
                return null;
            }

            return mapPoints[pIndex];
        }

        /// <summary>
        /// Vector2 is a value type, so the stored position does not change if the caller's numbers
        /// do.
        /// </summary>
        private void AddMapPoint(float x, float y)
        {
            CMapPoint lMapPoint = new CMapPoint(new Vector2(x, y));
            mapPoints.Add(lMapPoint);
        }
    }

    /// <summary>
    /// Holds one marker position in a public, mutable field. Changing it through a held instance
    /// moves that point in every cycle that reuses its index.
    /// </summary>
    public class CMapPoint
    {
        public Vector2 position;

        public CMapPoint(Vector2 pPosition)
        {
            position = pPosition;
        }
    }

}
