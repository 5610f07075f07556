/*
 * xUnit tests that check the ordering and equality of TimeTableEntry and the vertical flip of the
 * VFlip plugin. The flip test applies the plugin once with the option on and once with it off. An
 * assembly-wide attribute also makes every test class in this assembly run serially.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Plugin;
using Xunit;

// Windows Forms under Mono: run the tests one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class PluginTests
    {
        [Fact]
        public void SortOrdersEntriesByBegin()
        {
            List<TimeTableEntry> list = new List<TimeTableEntry>();
            list.Add(new TimeTableEntry(3, 4, "c"));
            list.Add(new TimeTableEntry(1, 2, "a"));
            list.Add(new TimeTableEntry(2, 9, "b"));
            list.Sort();
            // The entries are mapped to their bodies, so the order can be compared as strings.
            Assert.Equal(new[] { "a", "b", "c" }, list.ConvertAll(e => e.body));
        }

        [Fact]
        public void EntriesCompareByBeginAlone()
        {
            TimeTableEntry a = new TimeTableEntry(1, 2, "a");
            TimeTableEntry b = new TimeTableEntry(1, 5, "b");
            TimeTableEntry later = new TimeTableEntry(1.5f, 2, "a");
            Assert.Equal(0, a.CompareTo(b));
            // Same begin with different end and body: the comparison gives 0 and Equals is true,
            // so end and body are ignored.
            Assert.True(a.Equals(b));
            Assert.False(a.Equals(later));
            Assert.True(a.CompareTo(later) < 0);
            Assert.True(later.CompareTo(a) > 0);
        }

        [Fact]
        public void VFlipTurnsFrameUpsideDownOnlyWhenEnabled()
        {
            IPlugin plugin = new VFlip.VFlip();
            foreach (bool enabled in new[] { true, false })
            {
                // Each pass gets a fresh bitmap, so the second pass does not see the first flip.
                Bitmap bmp = new Bitmap(4, 4);
                bmp.SetPixel(1, 0, Color.Red);
                plugin.Config = enabled ? "true" : "false";
                plugin.Apply(ref bmp, 0.0);
                // In a 4-row image, the red pixel at row 0 moves to row 3 (4 − 1 − 0) and its
                // column stays 1.
                Assert.Equal(enabled, bmp.GetPixel(1, 3).ToArgb() == Color.Red.ToArgb());
                Assert.Equal(!enabled, bmp.GetPixel(1, 0).ToArgb() == Color.Red.ToArgb());
            }
        }
    }
}
