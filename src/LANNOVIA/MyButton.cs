/*
 * Draws a button entirely from images that swap on hover, press, release and disable, with a Down
 * state that latches the pressed look. Mouse handlers set Image to one of the public slots, and
 * OnPaint stretches the current Image over the client area in place of the base look. While Down
 * is true the mouse handlers return before any swap or base call, so the pressed image stays until
 * Down is cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace LANNOVIA
{
    public class MyButton : ButtonBase
    {
        /// <summary>
        /// Stays 0 until the first enabled hover or paint. After that, OnPaint no longer overwrites
        /// Image1.
        /// </summary>
        private int image1Saved;
        /// <summary>
        /// The code uses the slots this way: Image2 for pressed, Image3 for hover, Image4 for
        /// disabled and Image5 for normal. Image1 is overwritten with the current image on each
        /// enabled hover and at the first enabled paint.
        /// </summary>
        public Image Image1, Image2, Image3, Image4, Image5;
        private bool down=false;
           public MyButton()
        {

            image1Saved = 0;
            Image3 = null;

        }
        /// <summary>
        /// The button owns all five slots and disposes them, so an Image shared with other controls
        /// is disposed for them too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (Image1 != null)
                {
                    Image1.Dispose();
                    Image1 = null;
                }
                if (Image2 != null)
                {
                    Image2.Dispose();
                    Image2 = null;
                }
                if (Image3 != null)
                {
                    Image3.Dispose();
                    Image3 = null;
                }
                if (Image4 != null)
                {
                    Image4.Dispose();
                    Image4 = null;
                }
                if (Image5 != null)
                {
                    Image5.Dispose();
                    Image5 = null;
                }
                

            }
            base.Dispose(disposing);
        }
        protected override void OnMouseEnter(EventArgs eventargs)
        {



            // Returning here also skips base.OnMouseEnter, so MouseEnter handlers do not fire
            // while Down is set.
            if (down) return;
            if (this.Enabled)
            {
                image1Saved = 1;
                Image1 = Image;
                this.Image = Image3;

            }

            base.OnMouseEnter(eventargs);
        }
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (down) return;
            if (this.Enabled)
            {
                Image = Image2;
            }
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // This runs before the Down check, so it happens on every mouse release, latched or
            // not.
            this.InvokeLostFocus(this, null);
            if (down) return;
            if (this.Enabled)
            {
                Image = Image5;

            }

            base.OnMouseUp(mevent);
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            if (down) return;
            if (this.Enabled)
            {
                Image = Image5;
            }


            base.OnMouseLeave(eventargs);
        }
        protected override void OnPaint(PaintEventArgs pevent)
        {

            // When disabled, Image4 is drawn if it is set; otherwise the base ButtonBase painting
            // is used.
            if (!this.Enabled)
            {
                if (Image4 == null)
                {
                    base.OnPaint(pevent);


                }

                else
                {

                    pevent.Graphics.DrawImage(Image4, this.ClientRectangle);
                }

            }

            else
            {
                // image1Saved stays 0 until the first enabled paint or hover, so Image1 records
                // the image shown at that moment.
                if (image1Saved == 0)
                    Image1 = this.Image;
                image1Saved = 1;
                if (Image != null)
                {
                    pevent.Graphics.DrawImage(Image, this.ClientRectangle);
                }
                else
                {
                    // With no image, only a black outline of the client area is drawn.
                    pevent.Graphics.DrawRectangle(Pens.Black, this.ClientRectangle);
                }
            }
        }
        public bool Down
        {
            get
            {
                return down;
            }
            set
            {
                // The flag is set after the pressed image is assigned and cleared before the
                // normal one is assigned. Refresh then repaints at once.
                if (value == true)
                {
                    Image = Image2;
                    down = value;
                }
                else
                {
                    down = value;
                    Image = Image5;
                }
                this.Refresh();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // A latched button keeps its pressed image when it is enabled again.
            if ((this.Enabled) && (Down == false))
            {
                Image = Image5;
            }
            base.OnEnabledChanged(e);
        }

       

    }
}
