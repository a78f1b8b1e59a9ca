/*
 * Drives a MyButton through pointer events and checks which of its images it shows. Pointing at
 * the button shows Image3, pressing shows Image2 and releasing shows Image5. While Down is true,
 * Image2 stays after release and leave, and Image5 returns once Down is cleared. A disabled button
 * is checked by drawing it, and the drawn pixel must come from Image4.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANNOVIA;
using Xunit;

namespace LANNOVIA.Tests
{
    public class MyButtonTests
    {
        /// <summary>Raises the mouse events that a user's pointer raises.</summary>
        private class PointedButton : MyButton
        {
            /// <summary>
            /// The On... handlers are protected, so a subclass is needed to raise them without a
            /// real pointer.
            /// </summary>
            public void Hover() { OnMouseEnter(EventArgs.Empty); }
            public void Press() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); }
            public void Release() { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); }
            public void MoveAway() { OnMouseLeave(EventArgs.Empty); }
        }

        private static Bitmap Filled(Color color)
        {
            // Each image is one flat colour, so a single drawn pixel tells which image was
            // painted.
            Bitmap image = new Bitmap(20, 20);
            using (Graphics g = Graphics.FromImage(image))
                g.Clear(color);
            return image;
        }

        [Fact]
        public void Each_State_Shows_Its_Image()
        {
            using (Form form = new Form())
            using (PointedButton button = new PointedButton())
            {
                button.Size = new Size(20, 20);
                button.Image2 = Filled(Color.Red);
                button.Image3 = Filled(Color.Green);
                button.Image4 = Filled(Color.Blue);
                button.Image5 = Filled(Color.Yellow);
                form.Controls.Add(button);

                button.Hover();
                Assert.Same(button.Image3, button.Image);
                button.Press();
                Assert.Same(button.Image2, button.Image);
                button.Release();
                Assert.Same(button.Image5, button.Image);

                button.Down = true;
                button.Hover();
                button.Release();
                button.MoveAway();
                Assert.Same(button.Image2, button.Image);
                button.Down = false;
                Assert.Same(button.Image5, button.Image);

                // When the button is disabled, the drawn centre pixel is checked instead of Image;
                // blue shows that Image4 was used.
                button.Enabled = false;
                using (Bitmap shot = new Bitmap(20, 20))
                {
                    button.DrawToBitmap(shot, new Rectangle(0, 0, 20, 20));
                    Assert.Equal(Color.Blue.ToArgb(), shot.GetPixel(10, 10).ToArgb());
                }
            }
        }
    }
}
