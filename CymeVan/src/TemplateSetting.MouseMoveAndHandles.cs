/*
 * Handles mouse movement over the template image in a WinForms form, plus the create and clear
 * buttons of the template editor. Each mouse move resizes or drags the drawn rectangle and the
 * highlight rectangle, then picks a cursor, then (while drawing) copies rectangle positions into
 * one of two grids and paints the grid labels onto the image, then moves any selected rectangle.
 * The handler relies on flags and anchor points held in form fields that are set outside this
 * file: isDrawingRectangle, isResizing2, the isDragging* direction flags, startPoint and
 * previousMousePosition. startPoint and previousMousePosition are reset to the current mouse
 * location after each step, so every event applies only the movement since the previous event.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Newtonsoft.Json;
using System.Data.SQLite;
using Microsoft.VisualBasic;
using CymeVan.Properties;

namespace CymeVan
{
    public partial class TemplateSetting : Form
    {
        /// <summary>
        /// Shows the size of drawingRectangle when it is set, otherwise the size of loadr; when
        /// both are empty the text boxes keep their previous text.
        /// </summary>
        private void UpdateTextBoxes()
        {
            if (drawingRectangle != Rectangle.Empty)
            {
                txtwidth.Text = drawingRectangle.Width.ToString();
                txtheight.Text = drawingRectangle.Height.ToString();
            }
            else if (loadr != Rectangle.Empty)
            {
                txtwidth.Text = loadr.Width.ToString();
                txtheight.Text = loadr.Height.ToString();
            }

        }
        /// <summary>
        /// Runs four independent stages on every move, in this order: drawing-rectangle resize or
        /// drag, highlight-rectangle resize or drag, cursor selection, and grid sync while
        /// isDrawing. A final stage moves selectedRectangle when the left button is held. Because
        /// the blocks are not exclusive, one move event can change both rectangles if both sets of
        /// flags are on.
        /// </summary>
        private void bigimg_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDrawingRectangle)
            {
                // dx and dy are measured from startPoint, which is reset at the end of this block,
                // so each event adds only the small step since the last event rather than the
                // total drag distance.
                if (isResizing2)   // Perform resizing
                {
                    int dx = e.X - startPoint.X;
                    int dy = e.Y - startPoint.Y;

                    // Only the first true direction flag in this chain is applied. A left or top
                    // edge moves the origin and shrinks the size by the same amount so the
                    // opposite edge stays put: with X=100 and Width=50, dx=10 gives X=110 and
                    // Width=40, keeping the right edge at 150.
                    if (isDraggingTopLeft)
                    {
                        drawingRectangle.X += dx;
                        drawingRectangle.Width -= dx;
                        drawingRectangle.Y += dy;
                        drawingRectangle.Height -= dy;
                    }
                    else if (isDraggingTopRight)
                    {
                        drawingRectangle.Width += dx;
                        drawingRectangle.Y += dy;
                        drawingRectangle.Height -= dy;
                    }
                    else if (isDraggingBottomLeft)
                    {
                        drawingRectangle.X += dx;
                        drawingRectangle.Width -= dx;
                        drawingRectangle.Height += dy;
                    }
                    else if (isDraggingBottomRight)
                    {
                        drawingRectangle.Width += dx;
                        drawingRectangle.Height += dy;
                    }
                    else if (isDraggingLeft)
                    {
                        drawingRectangle.X += dx;
                        drawingRectangle.Width -= dx;
                    }
                    else if (isDraggingRight)
                    {
                        drawingRectangle.Width += dx;
                    }
                    else if (isDraggingTop)
                    {
                        drawingRectangle.Y += dy;
                        drawingRectangle.Height -= dy;
                    }
                    else if (isDraggingBottom)
                    {
                        drawingRectangle.Height += dy;
                    }

                    // Clamps the size to at least 1 pixel. The origin has already moved, so
                    // dragging a left edge past the right edge shifts the box: X=100, Width=5,
                    // dx=10 gives X=110, Width=-5, then Width=1.
                    drawingRectangle.Width = Math.Max(1, drawingRectangle.Width);
                    drawingRectangle.Height = Math.Max(1, drawingRectangle.Height);

                    // Without this reset the next event would re-apply the whole distance from the
                    // original press and the edge would run away from the cursor.
                    startPoint = e.Location;
                    UpdateTextBoxes();
                    bigimg.Invalidate();
                }
            }
            else if (isDraggingRectangle)
            {
                // Maps the picture-box mouse point to the panel's client area through screen
                // coordinates, since the picture box can be scrolled inside the panel and its own
                // coordinates do not show the visible edge.
                Point mousePos = imagepanel.PointToClient(bigimg.PointToScreen(e.Location));
                int scrollThreshold = 10;
                // Within 10 px of the panel's right or left edge, scrolls horizontally by 10 px.
                // The AutoScrollPosition getter returns negative offsets, so they are negated
                // before being set; the vertical offset is kept as it is.
                if (mousePos.X > imagepanel.Width - scrollThreshold)
                {
                    imagepanel.AutoScrollPosition = new Point(-imagepanel.AutoScrollPosition.X + scrollThreshold, -imagepanel.AutoScrollPosition.Y);
                }
                else if (mousePos.X < scrollThreshold)
                {
                    imagepanel.AutoScrollPosition = new Point(-imagepanel.AutoScrollPosition.X - scrollThreshold, -imagepanel.AutoScrollPosition.Y);
                }

                // Moves the rectangle by the step since previousMousePosition, which is updated
                // right after so the next event again uses only the new step.
                drawingRectangle.X += e.X - previousMousePosition.X;
                drawingRectangle.Y += e.Y - previousMousePosition.Y;

                previousMousePosition = e.Location;
                bigimg.Invalidate();
            }

            // Mirrors the resize logic for highlightedRectangle using the same isDragging*
            // direction flags, so the direction chosen applies to whichever rectangle is being
            // resized.
            if (ishighlightedRectangle)
            {
                if (isResizingHighlight)   // Perform resizing
                {
                    int dx = e.X - startPoint.X;
                    int dy = e.Y - startPoint.Y;

                    if (isDraggingTopLeft)
                    {
                        highlightedRectangle.X += dx;
                        highlightedRectangle.Width -= dx;
                        highlightedRectangle.Y += dy;
                        highlightedRectangle.Height -= dy;
                    }
                    else if (isDraggingTopRight)
                    {
                        highlightedRectangle.Width += dx;
                        highlightedRectangle.Y += dy;
                        highlightedRectangle.Height -= dy;
                    }
                    else if (isDraggingBottomLeft)
                    {
                        highlightedRectangle.X += dx;
                        highlightedRectangle.Width -= dx;
                        highlightedRectangle.Height += dy;
                    }
                    else if (isDraggingBottomRight)
                    {
                        highlightedRectangle.Width += dx;
                        highlightedRectangle.Height += dy;
                    }
                    else if (isDraggingLeft)
                    {
                        highlightedRectangle.X += dx;
                        highlightedRectangle.Width -= dx;
                    }
                    else if (isDraggingRight)
                    {
                        highlightedRectangle.Width += dx;
                    }
                    else if (isDraggingTop)
                    {
                        highlightedRectangle.Y += dy;
                        highlightedRectangle.Height -= dy;
                    }
                    else if (isDraggingBottom)
                    {
                        highlightedRectangle.Height += dy;
                    }

                    highlightedRectangle.Width = Math.Max(1, highlightedRectangle.Width);
                    highlightedRectangle.Height = Math.Max(1, highlightedRectangle.Height);

                    startPoint = e.Location;
                    // UpdateTextBoxes reports drawingRectangle or loadr, so this resize path
                    // refreshes the text boxes from those rectangles rather than from
                    // highlightedRectangle.
                    UpdateTextBoxes();
                    bigimg.Invalidate();
                }
            }
            else if (isDraggingHighlightRec)
            {

                // Drags the highlight by the step since the last event; unlike the
                // drawing-rectangle drag, this path does not auto-scroll the panel.
                highlightedRectangle.X += e.X - previousMousePosition.X;
                highlightedRectangle.Y += e.Y - previousMousePosition.Y;

                previousMousePosition = e.Location;
                bigimg.Invalidate();
            }


            // drawingRectangle takes priority: the highlight's handles decide the cursor only when
            // drawingRectangle is empty. IsOnHandle covers the whole rectangle plus a margin, so
            // points inside the rectangle also get their cursor from GetCursorForHandle, which
            // returns SizeAll for the interior away from the edges.
            if (drawingRectangle != Rectangle.Empty)
            {
                if (IsOnHandle(e.Location))
                {
                    this.Cursor = GetCursorForHandle(e.Location);
                }
                else if (drawingRectangle.Contains(e.Location))
                {
                    this.Cursor = Cursors.SizeAll;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
            else if (highlightedRectangle != Rectangle.Empty)
            {
                if (IsOnHandle1(e.Location))
                {
                    this.Cursor = GetCursorForHandle1(e.Location);
                }
                else if (highlightedRectangle.Contains(e.Location))
                {
                    this.Cursor = Cursors.SizeAll;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
            else
            {
                this.Cursor = Cursors.Default;
            }


            // While isDrawing, records the pointer and repaints, then syncs whichever grid was
            // last clicked with rectanglelist.
            if (isDrawing == true)
            {

                lastMousePosition = e.Location;
                bigimg.Invalidate();
                //for QuestionNumber & sectionName

                if (bigimg.Image != null)
                {
                    // Row i is paired with rectangle i, and the loop stops at the shorter of
                    // rectanglelist and the grid's rows. Cells 3 and 4 take X and Y as text, and
                    // cell 2 holds the label that is painted.
                    if (clickdgvfind != null && clickdgvfind.Equals(grdimageinfo))
                    {
                        for (int i = 0; i < rectanglelist.Count && i < grdimageinfo.Rows.Count; i++)
                        {
                            grdimageinfo.Rows[i].Cells[3].Value = rectanglelist[i].X.ToString();
                            grdimageinfo.Rows[i].Cells[4].Value = rectanglelist[i].Y.ToString();

                            grdimageinfo.AutoGenerateColumns = false;


                            string valueToDraw = grdimageinfo.Rows[i].Cells[2].Value?.ToString();
                            // Draw the value on the rectangle in the image
                            if (!string.IsNullOrEmpty(valueToDraw))
                            {
                                Rectangle rect = rectanglelist[i];
                                Image img = (Bitmap)bigimg.Image;
                                // The label is drawn straight into the Bitmap's pixels through
                                // Graphics.FromImage, not in a Paint handler, so it stays in the
                                // image and is drawn again on every mouse move while isDrawing.
                                Graphics graphics = Graphics.FromImage(img);
                                Font font = new Font("Arial", 10);
                                Brush brush = Brushes.Black;

                                // Adjust the drawing position of the value based on the rectangle's location
                                float valueX = rect.X + rect.Width / 2f;
                                // Centres the text on the rectangle: a rectangle at (100,200)
                                // sized 60x20 has centre (130,210); text measuring 40x16 is drawn
                                // at (110,202).
                                float valueY = rect.Y + rect.Height / 2f;

                                SizeF textSize = graphics.MeasureString(valueToDraw, font);
                                float textX = valueX - textSize.Width / 2;
                                float textY = valueY - textSize.Height / 2;

                                // Draw the value on the image
                                graphics.DrawString(valueToDraw, font, brush, textX, textY);

                                selected_draged_rectangles = Rectangle.Empty;
                                rect = Rectangle.Empty;
                                modify = true;
                                bigimg.Refresh();
                                bigimg.Invalidate();
                            }
                        }
                    }

                    // These steps run whenever an image is loaded, whether or not the question
                    // grid was the one clicked.
                    selected_draged_rectangles = Rectangle.Empty;
                    modify = true;
                    bigimg.Refresh();
                    bigimg.Invalidate();
                }

                // The other-details grid is made visible on every drawing move, before any check
                // of which grid was clicked.
                grdOtherDetails.Visible = true;
                //for exam catogary and student details pan sequence for CET,JEE
                if (bigimg.Image != null)
                {
                    // Same pairing as the question grid but with different columns: X and Y go to
                    // cells 2 and 3, and the label to draw comes from cell 0.
                    if (clickdgvfind1 != null && clickdgvfind1.Equals(grdOtherDetails))
                    {
                        for (int i = 0; i < rectanglelist.Count && i < grdOtherDetails.Rows.Count; i++)
                        {
                            grdOtherDetails.Rows[i].Cells[2].Value = rectanglelist[i].X.ToString();
                            grdOtherDetails.Rows[i].Cells[3].Value = rectanglelist[i].Y.ToString();

                            grdOtherDetails.AutoGenerateColumns = false;

                            string valueToDraw = grdOtherDetails.Rows[i].Cells[0].Value?.ToString();
                            // Draw the value on the rectangle in the image
                            if (!string.IsNullOrEmpty(valueToDraw))
                            {
                                Rectangle rect = rectanglelist[i];
                                Image img = (Bitmap)bigimg.Image;
                                Graphics graphics = Graphics.FromImage(img);
                                Font font = new Font("Arial", 10);
                                Brush brush = Brushes.Black;

                                // Adjust the drawing position of the value based on the rectangle's location
                                float valueX = rect.X + rect.Width / 2f;
                                float valueY = rect.Y + rect.Height / 2f;

                                SizeF textSize = graphics.MeasureString(valueToDraw, font);
                                float textX = valueX - textSize.Width / 2;
                                float textY = valueY - textSize.Height / 2;

                                // Draw the value on the image
                                graphics.DrawString(valueToDraw, font, brush, textX, textY);


                                selected_draged_rectangles = Rectangle.Empty;
                                rect = Rectangle.Empty;
                                modify = true;
                                bigimg.Refresh();
                                bigimg.Invalidate();
                            }
                        }

                        // The final save button is enabled only once this grid has at least one
                        // row; it is never disabled here.
                        if (grdOtherDetails.Rows.Count > 0)
                        {
                            btnFINALSAVE.Enabled = true;
                        }

                    }
                    selected_draged_rectangles = Rectangle.Empty;
                    modify = true;
                    bigimg.Refresh();
                    bigimg.Invalidate();
                }


            }

            // Moves selectedRectangle while the left button is held. The location is set to the
            // mouse point in the last step, so that assignment decides the final position and the
            // size stays unchanged.
            if (selectedRectangle != Rectangle.Empty && e.Button == MouseButtons.Left)
            {
                int newX = e.Location.X;
                int newY = e.Location.Y;

                // Update the position of the rectangle based on the mouse movement
                selectedRectangle.X += newX;
                selectedRectangle.Y += newY;

                // Update the last mouse position
                lastMousePosition = e.Location;

                selectedRectangle.Location = new Point(newX, newY);
            }


        }

        /// <summary>
        /// Tests the point against drawingRectangle grown by handleSize/2 (5 px) on every side. For
        /// a rectangle at (100,100) sized 50x40 the test area is (95,95) sized 60x50, and
        /// Rectangle.Contains excludes the right and bottom edges, so x runs from 95 to 154.
        /// </summary>
        private bool IsOnHandle(Point mousePos)
        {
            int handleSize = 10; // Size of the handles

            // Create a rectangle that is larger than the actual rectangle to represent the handles
            Rectangle handlesRect = new Rectangle(
                drawingRectangle.X - handleSize / 2,
                drawingRectangle.Y - handleSize / 2,
                drawingRectangle.Width + handleSize,
                drawingRectangle.Height + handleSize);

            return handlesRect.Contains(mousePos);
        }

        /// <summary>
        /// Corners are checked before edges, using 10 px bands measured inward from each edge; when
        /// the rectangle is under 20 px wide or tall the bands overlap and the earlier checks win.
        /// For (100,100) sized 50x40, the point (105,135) has x below 110 and y above 130, so it
        /// counts as bottom-left and gets SizeNESW.
        /// </summary>
        private Cursor GetCursorForHandle(Point mousePos)
        {
            int handleSize = 10; // Size of the handles

            if (mousePos.X < drawingRectangle.Left + handleSize && mousePos.Y < drawingRectangle.Top + handleSize)
            {
                return Cursors.SizeNWSE;
            }
            else if (mousePos.X > drawingRectangle.Right - handleSize && mousePos.Y < drawingRectangle.Top + handleSize)
            {
                return Cursors.SizeNESW;
            }
            else if (mousePos.X < drawingRectangle.Left + handleSize && mousePos.Y > drawingRectangle.Bottom - handleSize)
            {
                return Cursors.SizeNESW;
            }
            else if (mousePos.X > drawingRectangle.Right - handleSize && mousePos.Y > drawingRectangle.Bottom - handleSize)
            {
                return Cursors.SizeNWSE;
            }
            else if (mousePos.X < drawingRectangle.Left + handleSize)
            {
                return Cursors.SizeWE;
            }
            else if (mousePos.X > drawingRectangle.Right - handleSize)
            {
                return Cursors.SizeWE;
            }
            else if (mousePos.Y < drawingRectangle.Top + handleSize)
            {
                return Cursors.SizeNS;
            }
            else if (mousePos.Y > drawingRectangle.Bottom - handleSize)
            {
                return Cursors.SizeNS;
            }
            else
            {
                return Cursors.SizeAll;
            }
        }

        /// <summary>
        /// Same hit test as IsOnHandle, applied to highlightedRectangle, with the same 5 px margin
        /// on each side.
        /// </summary>
        private bool IsOnHandle1(Point mousePos)
        {
            int handleSize = 10; // Size of the handles

            // Create a rectangle that is larger than the actual rectangle to represent the handles
            Rectangle handlesRect = new Rectangle(
                highlightedRectangle.X - handleSize / 2,
                highlightedRectangle.Y - handleSize / 2,
                highlightedRectangle.Width + handleSize,
                highlightedRectangle.Height + handleSize);

            return handlesRect.Contains(mousePos);
        }

        /// <summary>
        /// Same corner-then-edge cursor choice as GetCursorForHandle, measured against
        /// highlightedRectangle.
        /// </summary>
        private Cursor GetCursorForHandle1(Point mousePos)
        {
            int handleSize = 10; // Size of the handles

            if (mousePos.X < highlightedRectangle.Left + handleSize && mousePos.Y < highlightedRectangle.Top + handleSize)
            {
                return Cursors.SizeNWSE;
            }
            else if (mousePos.X > highlightedRectangle.Right - handleSize && mousePos.Y < highlightedRectangle.Top + handleSize)
            {
                return Cursors.SizeNESW;
            }
            else if (mousePos.X < highlightedRectangle.Left + handleSize && mousePos.Y > highlightedRectangle.Bottom - handleSize)
            {
                return Cursors.SizeNESW;
            }
            else if (mousePos.X > highlightedRectangle.Right - handleSize && mousePos.Y > highlightedRectangle.Bottom - handleSize)
            {
                return Cursors.SizeNWSE;
            }
            else if (mousePos.X < highlightedRectangle.Left + handleSize)
            {
                return Cursors.SizeWE;
            }
            else if (mousePos.X > highlightedRectangle.Right - handleSize)
            {
                return Cursors.SizeWE;
            }
            else if (mousePos.Y < highlightedRectangle.Top + handleSize)
            {
                return Cursors.SizeNS;
            }
            else if (mousePos.Y > highlightedRectangle.Bottom - handleSize)
            {
                return Cursors.SizeNS;
            }
            else
            {
                return Cursors.SizeAll;
            }
        }
        /// <summary>
        /// Calls templateinfo before showing the box, so the form's template data is refreshed
        /// while the message is on screen. It always uses a single OK button with the Asterisk icon
        /// and returns the button the user chose.
        /// </summary>
        private DialogResult ShowWarning(string message, string title)
        {

            MessageBoxButtons buttons = MessageBoxButtons.OK;

            templateinfo();
            return MessageBox.Show(message, title, buttons, MessageBoxIcon.Asterisk);
        }


        /// <summary>
        /// The Create right is checked before anything else, and a denial stops the method with a
        /// message. An exam must also be chosen: index -1, empty text and index 0 are all treated
        /// as no selection.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            bool hasPermission = roleRightManager.CheckRight(RightsFormName, "Create");
            if (!hasPermission)
            {
                MessageBox.Show($"You do not have permission to create new entries in the {RightsFormName} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (ddlexamName.SelectedIndex != -1 && !string.IsNullOrEmpty(ddlexamName.Text) && ddlexamName.SelectedIndex != 0)
            {
                btnRef.Visible = false;
                newpanel.Visible = true;
                bigimg.Visible = false;
                grbxGenTemplate.Visible = true;
                txtnewTemplateName.Focus();
                // Clears the template choice and copies the question and option counts into
                // read-only boxes, so a new template always takes these counts from the current
                // exam settings.
                ddltemplate.SelectedValue = 0;
                txtnoofblock.Text = txtnoOfQue.Text;
                txtnewoptblock.Text = txtoption.Text;
                txtnoofblock.Enabled = false;
                txtnewoptblock.Enabled = false;
                txtfileupload.Enabled = true;
                txtfileupload.Text = "";
                grdOtherDetails.Visible = false;



                button1.Enabled = true;
                // Puts the preset values 110 and 210 into the X and Y boxes every time a new
                // template is started.
                txtX.Text = "110";
                txtY.Text = "210";

                label24.Visible = true;
            }
            else
            {
                MessageBox.Show("Please Select Exam Name Which You Want to inside create template", "Exam Name Not Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Hides the new-template panel, disables and empties the upload box, clears the name and
        /// confidence fields, and reloads the template info. It does not change bigimg, btnRef or
        /// grdOtherDetails, which btnCreateNew_Click hides.
        /// </summary>
        private void btnclear_Click(object sender, EventArgs e)
        {
            newpanel.Visible = false;
            grbxGenTemplate.Visible = false;
            button1.Enabled = false;
            txtfileupload.Enabled = false;
            txtfileupload.Text = "";
            txtnewTemplateName.Text = "";
            ConfidenceLevelNumUpDown.Text = "";
            label24.Visible = false;
            templateinfo();

        }
    }
}
