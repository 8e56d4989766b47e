/*
 * Drives Form1 through its panel, context menu and width box by calling protected Control handlers
 * through reflection rather than sending real input. The constructor swaps the form's drawing
 * surface for a white 200 by 200 bitmap, so strokes can be checked pixel by pixel. The two screen
 * tests put the original surface back and inspect a screen capture of the panel instead. Dispose
 * releases the bitmap, its Graphics and the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Drawing.Tests
{
    /// <summary>
    /// Drives Form1 as the user does: mouse events on the panel, entries of its right-click menu,
    /// keys in the width box. Strokes are read from a bitmap that Form1.g is pointed at, or from
    /// the screen.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from a new form with its
        /// default pen.
        /// </summary>
        private readonly Form1 form = new Form1();
        private readonly Panel panel;
        /// <summary>
        /// Keeps the form's own Graphics so the screen tests can put it back after the constructor
        /// replaces it.
        /// </summary>
        private readonly Graphics screen;
        private readonly Bitmap canvas = new Bitmap(200, 200);
        private readonly Graphics paper;

        public Form1Tests()
        {
            // Assumes the panel is the form's first control; the cast throws otherwise.
            panel = (Panel)form.Controls[0];
            screen = form.g;
            paper = Graphics.FromImage(canvas);
            paper.Clear(Color.White);
            form.g = paper;
        }

        public void Dispose()
        {
            paper.Dispose();
            canvas.Dispose();
            form.Dispose();
        }

        /// <summary>
        /// Looks the handler up on Control, so inherited On methods resolve; a misspelt name yields
        /// null and Invoke then throws a NullReferenceException.
        /// </summary>
        private static void Raise(Control target, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { e });
        }

        /// <summary>
        /// Sends a down at the first point, a move for each later point and an up at the last; with
        /// a single point there are no moves.
        /// </summary>
        private void Stroke(MouseButtons button, params Point[] points)
        {
            Raise(panel, "OnMouseDown", new MouseEventArgs(button, 1, points[0].X, points[0].Y, 0));
            foreach (Point p in points.Skip(1))
                Raise(panel, "OnMouseMove", new MouseEventArgs(button, 0, p.X, p.Y, 0));
            Raise(panel, "OnMouseUp", new MouseEventArgs(button, 1, points.Last().X, points.Last().Y, 0));
        }

        /// <summary>
        /// Walks the menu by item text, one level per path entry; Single throws on a missing or
        /// repeated text, and a non-menu item leaves items null, so a further entry throws.
        /// </summary>
        private ToolStripItem Item(params string[] path)
        {
            ToolStripItemCollection items = panel.ContextMenuStrip.Items;
            ToolStripItem item = null;
            foreach (string text in path)
            {
                item = items.Cast<ToolStripItem>().Single(i => i.Text == text);
                items = (item as ToolStripMenuItem)?.DropDownItems;
            }
            return item;
        }

        /// <summary>
        /// Types text in the width box and presses key; returns the caption of each message box
        /// that came up, closed with its button.
        /// </summary>
        private List<string> Type(string text, Keys key)
        {
            ToolStripTextBox box = ((ToolStripMenuItem)Item("Épaisseur du trait")).DropDownItems.OfType<ToolStripTextBox>().Single();
            var captions = new List<string>();
            // The timer ticks through this thread's message loop, which a modal box keeps running,
            // so the handler can close boxes raised inside the key handler instead of blocking the
            // test.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToList copies the open forms first, so closing one cannot alter the
                    // collection being walked.
                    foreach (Form shown in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList())
                    {
                        captions.Add(shown.Text);
                        shown.Controls.OfType<Button>().First().PerformClick();
                    }
                };
                timer.Start();
                box.Text = text;
                // Raised on the hosted TextBox, because ToolStripTextBox is not a Control and has
                // no OnKeyDown to invoke.
                Raise(box.TextBox, "OnKeyDown", new KeyEventArgs(key));
            }
            return captions;
        }

        private int Pixel(int x, int y)
        {
            // ToArgb compares by value; a named colour and an unnamed pixel colour with the same
            // ARGB are not equal as Color.
            return canvas.GetPixel(x, y).ToArgb();
        }

        [Fact]
        public void LeftButtonDrawsJoinedSegmentsWithThePen()
        {
            // The first move of the form's life only places the start point.
            Stroke(MouseButtons.Left, new Point(20, 20), new Point(30, 20), new Point(60, 20), new Point(60, 60));

            // The pixel at x 45 lies on the segment from 30 to 60 at y 20. With the default width
            // of 5, that line covers about y 18 to 22, so y 22 is inked and y 24 stays white.
            Assert.Equal(Color.Black.ToArgb(), Pixel(45, 20));
            Assert.Equal(Color.Black.ToArgb(), Pixel(60, 40));
            Assert.Equal(Color.Black.ToArgb(), Pixel(45, 22));
            Assert.Equal(Color.White.ToArgb(), Pixel(45, 24));
        }

        [Fact]
        public void RightButtonMoveDrawsNothing()
        {
            Stroke(MouseButtons.Right, new Point(20, 20), new Point(30, 20), new Point(80, 20));

            // x 60 lies on the move from 30 to 80, which a drawing button would ink.
            Assert.Equal(Color.White.ToArgb(), Pixel(60, 20));
        }

        [Fact]
        public void NewStrokeDoesNotJoinThePreviousOne()
        {
            Stroke(MouseButtons.Left, new Point(20, 20), new Point(30, 20), new Point(60, 20));
            Stroke(MouseButtons.Left, new Point(20, 100), new Point(60, 100));

            // 40,100 is on the second stroke's segment. 60,60 would be inked if its first move
            // drew from the old point 60,20 down to 60,100.
            Assert.Equal(Color.Black.ToArgb(), Pixel(40, 100));
            Assert.Equal(Color.White.ToArgb(), Pixel(60, 60));
        }

        [Fact]
        public void ColourEntrySetsTheColourOfTheNextSegment()
        {
            Item("Couleur", "Rouge").PerformClick();
            Stroke(MouseButtons.Left, new Point(20, 20), new Point(30, 20), new Point(60, 20));

            // x 45 falls on the second segment, the first one drawn.
            Assert.Equal(Color.Red.ToArgb(), Pixel(45, 20));
        }

        [Fact]
        public void WidthEntrySetsThePenWidth()
        {
            Item("Épaisseur du trait", "50").PerformClick();

            Assert.Equal(50, form.pen.Width);
        }

        [Fact]
        public void TypedWidthIsAppliedOnReturnAndConfirmed()
        {
            Assert.Equal(new[] { "Succès" }, Type("12", Keys.Return));
            Assert.Equal(12, form.pen.Width);
        }

        [Theory]
        [InlineData("4")]
        [InlineData("abc")]
        [InlineData("")]
        public void TypedWidthUnderFiveOrNotANumberIsRefused(string text)
        {
            // A refusal shows one box with an empty caption and leaves the width at its default of
            // 5.
            Assert.Equal(new[] { "" }, Type(text, Keys.Return));
            Assert.Equal(5, form.pen.Width);
        }

        [Fact]
        public void TypingWithoutReturnChangesNothing()
        {
            Assert.Empty(Type("12", Keys.D2));
            Assert.Equal(5, form.pen.Width);
        }

        private bool ScreenShows(Color colour)
        {
            // Pumps pending messages so the panel repaints before its area of the screen is
            // captured; any window overlapping that area is captured too.
            Application.DoEvents();
            using (var shot = new Bitmap(panel.Width, panel.Height))
            {
                using (Graphics g = Graphics.FromImage(shot))
                    g.CopyFromScreen(panel.PointToScreen(Point.Empty), Point.Empty, panel.Size);
                for (int x = 0; x < shot.Width; x++)
                    for (int y = 0; y < shot.Height; y++)
                        if (shot.GetPixel(x, y).ToArgb() == colour.ToArgb()) return true;
            }
            return false;
        }

        [Fact]
        public void StrokeReachesTheAreaAGrownWindowGains()
        {
            form.g = screen;
            form.ClientSize = new Size(400, 350);
            form.Show();
            // Waits up to five seconds for the window to paint with no black; SpinUntil returns
            // false on timeout and the assert fails.
            Assert.True(SpinWait.SpinUntil(() => !ScreenShows(Color.Black), 5000));

            // The segment at y 300 lies inside the enlarged 400 by 350 client area, so it shows
            // only if drawing reaches the part the resize added.
            Stroke(MouseButtons.Left, new Point(320, 300), new Point(330, 300), new Point(380, 300));

            Assert.True(ScreenShows(Color.Black));
        }

        [Fact]
        public void ClearWipesEveryStroke()
        {
            form.g = screen;
            form.Show();
            Assert.True(SpinWait.SpinUntil(() => !ScreenShows(Color.Black), 5000));
            Stroke(MouseButtons.Left, new Point(20, 20), new Point(30, 20), new Point(60, 20));
            Assert.True(ScreenShows(Color.Black));

            Item("Tout effacer").PerformClick();

            // Clearing is checked on screen, so the wait lets the repaint finish.
            Assert.True(SpinWait.SpinUntil(() => !ScreenShows(Color.Black), 5000));
        }
    }
}
