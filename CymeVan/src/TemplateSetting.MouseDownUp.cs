/*
 * Lets the user move and resize boxes on the bigimg template image and saves the result to
 * Template_Child. bigimg_MouseDown hit-tests the press against drawingRectangle and
 * highlightedRectangle. It sets shared flags for a corner, an edge or the body, and records the
 * press point. bigimg_MouseUp reads those flags to choose a save path, reloads the grids and
 * boxes, and selects the grid rows for a picked box. It then clears every flag so the next press
 * starts fresh. Both save methods use the same three passes: update coordinates, re-read the rows,
 * then store a recomputed CRC. Press must come before release, because release consumes only what
 * press set.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MetroFramework.Controls;
using Newtonsoft.Json;
using ZXing;
using ZXing.Common;
namespace CymeVan
{
    public partial class TemplateSetting : System.Windows.Forms.Form
    {
        /// <summary>
        /// Classifies a mouse press on bigimg into one interaction and stores it in form-level
        /// flags that bigimg_MouseUp later reads and clears. A press can pass several of the checks
        /// below, so several flags may be set at once.
        /// </summary>
        private void bigimg_MouseDown(object sender, MouseEventArgs e)
        {
            Point mousePosition = e.Location;

            // Capture the starting point of the rectangle
            if (drawingRectangle != Rectangle.Empty &&
            drawingRectangle.Contains(mousePosition))
            {
                // Only runs for a press inside a non-empty drawingRectangle; the press point is
                // kept as the reference for the move or resize that follows.
                previousMousePosition = mousePosition;

                // Tolerance in pixels for grabbing a handle. For a rectangle at (100,100) sized
                // 200x50, a press at (105,108) is 5 from Left and 8 from Top, so it grabs the
                // top-left corner.
                int resizeMargin = 10;

                // Check if the mouse position is near any corners
                if (Math.Abs(mousePosition.X - drawingRectangle.Left) <= resizeMargin &&
                    Math.Abs(mousePosition.Y - drawingRectangle.Top) <= resizeMargin)
                {
                    // Corners are tested before edges, because a corner press also lies within the
                    // margin of two edges. Without this order, a press at (105,108) would be read
                    // as a left-edge grab.
                    isDrawingRectangle = true;
                    isDraggingTopLeft = true;
                }
                else if (Math.Abs(mousePosition.X - drawingRectangle.Right) <= resizeMargin &&
                         Math.Abs(mousePosition.Y - drawingRectangle.Top) <= resizeMargin)
                {
                    isDrawingRectangle = true;
                    isDraggingTopRight = true;
                }
                else if (Math.Abs(mousePosition.X - drawingRectangle.Left) <= resizeMargin &&
                         Math.Abs(mousePosition.Y - drawingRectangle.Bottom) <= resizeMargin)
                {
                    isDrawingRectangle = true;
                    isDraggingBottomLeft = true;
                }
                else if (Math.Abs(mousePosition.X - drawingRectangle.Right) <= resizeMargin &&
                         Math.Abs(mousePosition.Y - drawingRectangle.Bottom) <= resizeMargin)
                {
                    isDrawingRectangle = true;
                    isDraggingBottomRight = true;
                }

                // Check if the mouse position is near the edges
                else if (Math.Abs(mousePosition.X - drawingRectangle.Left) <= resizeMargin)
                {
                    // Edge tests run only after all four corners fail. For the 200x50 rectangle at
                    // (100,100), a press at (105,125) is 25 from both Top and Bottom, so it grabs
                    // the left edge. In a box under 20 pixels tall, Top is tested before Bottom
                    // and wins.
                    isDrawingRectangle = true;
                    isDraggingLeft = true;
                }
                else if (Math.Abs(mousePosition.X - drawingRectangle.Right) <= resizeMargin)
                {
                    isDrawingRectangle = true;
                    isDraggingRight = true;
                }
                else if (Math.Abs(mousePosition.Y - drawingRectangle.Top) <= resizeMargin)
                {
                    isDrawingRectangle = true;
                    isDraggingTop = true;
                }
                else if (Math.Abs(mousePosition.Y - drawingRectangle.Bottom) <= resizeMargin)
                {
                    isDrawingRectangle = true;
                    isDraggingBottom = true;
                }
                else
                {
                    // A press that is not near any corner or edge counts as moving the whole drawn
                    // rectangle. bigimg_MouseUp saves this move only when isResizing2 stays false.
                    isDrawingRectangle = false;
                    isDraggingRectangle = true; // If the mouse position is not near the corners or edges, assume dragging
                }
            }

            // Same hit test against the highlighted rectangle. It sets ishighlightedRectangle
            // instead of isDrawingRectangle but reuses the same isDragging* handle flags, so a
            // press inside both rectangles sets handle flags from both tests.
            if (highlightedRectangle != Rectangle.Empty &&
            highlightedRectangle.Contains(mousePosition))
            {
                previousMousePosition = mousePosition;

                int resizeMargin = 10;

                // Check if the mouse position is near any corners
                if (Math.Abs(mousePosition.X - highlightedRectangle.Left) <= resizeMargin &&
                    Math.Abs(mousePosition.Y - highlightedRectangle.Top) <= resizeMargin)
                {
                    ishighlightedRectangle = true;
                    isDraggingTopLeft = true;
                }
                else if (Math.Abs(mousePosition.X - highlightedRectangle.Right) <= resizeMargin &&
                         Math.Abs(mousePosition.Y - highlightedRectangle.Top) <= resizeMargin)
                {
                    ishighlightedRectangle = true;
                    isDraggingTopRight = true;
                }
                else if (Math.Abs(mousePosition.X - highlightedRectangle.Left) <= resizeMargin &&
                         Math.Abs(mousePosition.Y - highlightedRectangle.Bottom) <= resizeMargin)
                {
                    ishighlightedRectangle = true;
                    isDraggingBottomLeft = true;
                }
                else if (Math.Abs(mousePosition.X - highlightedRectangle.Right) <= resizeMargin &&
                         Math.Abs(mousePosition.Y - highlightedRectangle.Bottom) <= resizeMargin)
                {
                    ishighlightedRectangle = true;
                    isDraggingBottomRight = true;
                }

                // Check if the mouse position is near the edges
                else if (Math.Abs(mousePosition.X - highlightedRectangle.Left) <= resizeMargin)
                {
                    ishighlightedRectangle = true;
                    isDraggingLeft = true;
                }
                else if (Math.Abs(mousePosition.X - highlightedRectangle.Right) <= resizeMargin)
                {
                    ishighlightedRectangle = true;
                    isDraggingRight = true;
                }
                else if (Math.Abs(mousePosition.Y - highlightedRectangle.Top) <= resizeMargin)
                {
                    ishighlightedRectangle = true;
                    isDraggingTop = true;
                }
                else if (Math.Abs(mousePosition.Y - highlightedRectangle.Bottom) <= resizeMargin)
                {
                    ishighlightedRectangle = true;
                    isDraggingBottom = true;
                }
                else
                {
                    ishighlightedRectangle = false;
                    isDraggingHighlightRec = true; // If the mouse position is not near the corners or edges, assume dragging

                }
            }

            // A handle grab on the drawn rectangle becomes a resize; isResizing2 also stops
            // bigimg_MouseUp from saving it as a whole-box move.
            if (isDrawingRectangle)
            {
                isResizing2 = true; // Start resizing

                // Calculate the offset from the start point
                startPoint = mousePosition;
            }

            // Same for a handle grab on the highlighted rectangle.
            if (ishighlightedRectangle)
            {
                isResizingHighlight = true; // Start resizing

                // Calculate the offset from the start point
                startPoint = mousePosition;
            }

            // Any press inside the highlighted rectangle turns into a drag of that box. This
            // discards the drawn rectangle and overrides the flags set by the first hit test.
            // Rectangle.Empty contains no point, so this is skipped when nothing is highlighted.
            if (highlightedRectangle.Contains(mousePosition))
            {
                // Start dragging the rectangle
                drawingRectangle = Rectangle.Empty; // Reset the rectangle size
                isDrawingRectangle = false;
                isDraggingRectangle = false;
                isDragging = true;
                startPoint = mousePosition;
            }
            if (selectedRectangle != Rectangle.Empty)
            {
                // A press inside the current multi-selection keeps that selection.
                if (selectedRectangle.Contains(mousePosition))
                {
                    // Start drawing the new rectangle
                    isDrawing = false;
                    // Records the press point and returns early, before the modify lookup below
                    // can change the selection and before isDrawing is switched back on.
                    startPoint = mousePosition;
                    lastMousePosition = mousePosition;
                    return;
                }
            }
            // In modify mode, the pressed box is looked up in each of the three rectangle
            // collections separately. FirstOrDefault on Rectangle values yields Rectangle.Empty
            // when none contains the point, which clears that selection. The first match wins when
            // boxes overlap.
            if (modify == true)
            {
                // Check if the mouse Down position is within any multiple selected rectangle and update the selected rectangle
                selectedRectangle = rectangles
                .FirstOrDefault(rectangle => rectangle.Contains(mousePosition));

                selected_draged_rectangles = rectanglelist
                    .FirstOrDefault(rectangle => rectangle.Contains(mousePosition));

                // bigimg_MouseUp tests this value against Rectangle.Empty to decide whether to
                // highlight grid rows for a loaded box.
                selected_Load_rectangles = loadrectangles
                    .FirstOrDefault(rectangle => rectangle.Contains(mousePosition));
            }

            // Start drawing the new rectangle
            isDrawing = true;
            // Every press that reaches this point starts a new rectangle anchored at the press
            // point.
            startPoint = mousePosition;
            lastMousePosition = mousePosition;
        }

        /// <summary>
        /// Writes the dragged highlighted rectangle into Template_Child for every row selected in
        /// the chosen grid, then recomputes each row's CRC. The rows are identified by template,
        /// exam and the value in cell 0, not by rowIndex. Any exception is logged and swallowed, so
        /// callers carry on as if the save worked.
        /// </summary>
        private void UpdateCoordinatesInDatabaseInEditButton(Rectangle rect, int rowIndex, bool isImgInfoGrid)
        {
            try
            {
                // Opens the shared connection used by all three passes below. It is closed only at
                // the end of the try block.
                DbConnecton();

                // The WHERE clause is appended next. Question rows are keyed by Ques_No and
                // other-details rows by Other_Details_Label, each within the selected template and
                // exam.
                string updateQuery = @"UPDATE Template_Child 
                         SET X = @X, 
                             Y = @Y, 
                             Height = @Height,
                             Width = @Width,
                             Updated_IP_Last = @Updated_IP_Last
                         WHERE ";
                if (isImgInfoGrid)
                {
                    updateQuery += "Temp_Id = @TempId AND ExamId = @ExamId AND Ques_No = @QuesNo";
                }
                else
                {
                    updateQuery += "Temp_Id = @TempId AND ExamId = @ExamId AND Other_Details_Label = @OtherDetailsLabel";
                }

                // The grid flag picks both the grid whose selection is saved and the key column
                // used in every query below.
                var para = isImgInfoGrid ? grdimageinfo : grdOtherDetails;
                var result = new List<Dictionary<string, string>>();
                // Pass one gives each selected row the same X, Y, Width and Height, so a multi-row
                // selection ends up sharing one box. With no rows selected, nothing is updated and
                // no CRC is written.
                foreach (DataGridViewRow row in para.SelectedRows)
                {
                    using (var command = _dbManager.CreateCommand(updateQuery, connection))
                    {
                        AddParameter(command, "@X", rect.X);
                        AddParameter(command, "@Y", rect.Y);
                        AddParameter(command, "@Width", rect.Width);
                        AddParameter(command, "@Height", rect.Height);
                        AddParameter(command, "@Updated_IP_Last", ipAddress);
                        AddParameter(command, "@ExamId", ddlexamName.SelectedValue);
                        if (isImgInfoGrid)
                        {
                            AddParameter(command, "@TempId", ddltemplate.SelectedValue);
                            // Cell 0 holds the key: a question number here, or a label in the
                            // other-details branch.
                            AddParameter(command, "@QuesNo", row.Cells[0].Value);
                        }
                        else
                        {
                            AddParameter(command, "@TempId", ddltemplate.SelectedValue);
                            AddParameter(command, "@OtherDetailsLabel", row.Cells[0].Value);
                        }

                        command.ExecuteNonQuery();
                    }
                }
                // Pass two re-reads each updated row after its coordinates changed, so the CRC
                // below covers the values just written.
                foreach (DataGridViewRow row in para.SelectedRows)
                {
                    // The inner join adds the section name from the Section_Master range that
                    // holds Ques_No. A row whose Ques_No falls in no range in the same exam
                    // returns nothing, so its CRC is not refreshed. The CASE columns turn each
                    // flag into the text '1' or '0'.
                    string selectQuestionQuery = @"
                                SELECT DISTINCT TC.Temp_Id,
                                            TC.Ques_No,
                                            SM.Name AS Section,
                                            TC.BlockId AS[Block],
                                            TC.X,
                                            TC.Y,
                    TC.Height,TC.Width,TC.Other_Details_Label,
                        CASE WHEN TC.Capture_Roll_No = 1 THEN '1' ELSE '0' END AS Capture_Roll_No,
                        CASE WHEN TC.Subject_Code = 1 THEN '1' ELSE '0' END AS Subject_Code,
                        CASE WHEN TC.Paper_Type = 1 THEN '1' ELSE '0' END AS Paper_Type,
                        CASE WHEN TC.OMR_Barcode = 1 THEN '1' ELSE '0' END AS OMR_Barcode,
                        CASE WHEN TC.Mobile_Number = 1 THEN '1' ELSE '0' END AS Mobile_Number,
                        CASE WHEN TC.Other1 = 1 THEN '1' ELSE '0' END AS Other1,
                        CASE WHEN TC.Other2 = 1 THEN '1' ELSE '0' END AS Other2,
                        CASE WHEN TC.Other3 = 1 THEN '1' ELSE '0' END AS Other3,
                        CASE WHEN TC.Other4 = 1 THEN '1' ELSE '0' END AS Other4,
                                                        TC.RectangleId,TC.ExamId,TC.OrganizationId,
                                                        TC.Created_By,TC.Created_Date,
                        		TC.Created_IP_Last,TC.Updated_Ip_Last
                                FROM Template_Child TC
                                    JOIN Section_Master SM ON TC.Ques_No 
                                                            BETWEEN SM.FromQuestion 
                                                                AND SM.ToQuestion
                                WHERE TC.Temp_Id = @TempId 
                                            AND SM.ExamId = TC.ExamId 
                                            AND TC.ExamId = @ExamId";

                    if (isImgInfoGrid)
                    {
                        selectQuestionQuery += " AND TC.Ques_No = @QuesNo";
                    }
                    else
                    {
                        selectQuestionQuery += " AND TC.Other_Details_Label = @OtherDetailsLabel";
                    }

                    using (var selectCommand = _dbManager.CreateCommand(selectQuestionQuery, connection))
                    {
                        AddParameter(selectCommand, "@TempId", ddltemplate.SelectedValue);
                        AddParameter(selectCommand, "@ExamId", ddlexamName.SelectedValue);

                        if (isImgInfoGrid)
                        {
                            AddParameter(selectCommand, "@QuesNo", row.Cells[0].Value);
                        }
                        else
                        {
                            AddParameter(selectCommand, "@OtherDetailsLabel", row.Cells[0].Value);
                        }

                        using (var queReader = _dbManager.CreateDataReader(selectCommand))
                        {
                            while (queReader.Read())
                            {
                                // Each column is stored as text under the key the CRC step looks
                                // up. A key missing here would raise KeyNotFoundException below,
                                // which the catch block logs.
                                var columnData = new Dictionary<string, string>
                                {

                                    ["Temp_Id"] = queReader["Temp_Id"]?.ToString(),
                                    ["Ques_No"] = queReader["Ques_No"]?.ToString(),
                                    ["Section"] = queReader["Section"]?.ToString(),
                                    ["Block"] = queReader["Block"]?.ToString(),
                                    ["X"] = queReader["X"]?.ToString(),
                                    ["Y"] = queReader["Y"]?.ToString(),
                                    ["Width"] = queReader["Width"]?.ToString(),
                                    ["Height"] = queReader["Height"]?.ToString(),
                                    ["Other_Details_Label"] = queReader["Other_Details_Label"]?.ToString(),
                                    ["Capture_Roll_No"] = queReader["Capture_Roll_No"]?.ToString(),
                                    ["Subject_Code"] = queReader["Subject_Code"]?.ToString(),
                                    ["Paper_Type"] = queReader["Paper_Type"]?.ToString(),
                                    ["OMR_Barcode"] = queReader["OMR_Barcode"]?.ToString(),
                                    ["Mobile_Number"] = queReader["Mobile_Number"]?.ToString(),
                                    ["Other1"] = queReader["Other1"]?.ToString(),
                                    ["Other2"] = queReader["Other2"]?.ToString(),
                                    ["Other3"] = queReader["Other3"]?.ToString(),
                                    ["Other4"] = queReader["Other4"]?.ToString(),
                                    ["RectangleId"] = queReader["RectangleId"]?.ToString(),
                                    ["ExamId"] = queReader["ExamId"]?.ToString(),
                                    ["OrganizationId"] = queReader["OrganizationId"]?.ToString(),
                                    ["Created_By"] = queReader["Created_By"]?.ToString(),
                                    ["Created_Date"] = queReader["Created_Date"]?.ToString(),
                                    ["Created_IP_Last"] = queReader["Created_IP_Last"]?.ToString(),
                                    ["Updated_Ip_Last"] = queReader["Updated_Ip_Last"]?.ToString()
                                };
                                // One dictionary per returned row. DISTINCT removes duplicate
                                // rows, but a row that matches several sections still appears once
                                // per section name.
                                result.Add(columnData);

                            }
                        }
                    }

                }

                foreach (var rows in result)
                {
                    // Pass three builds the CRC string as 25 per-field CRC values joined by
                    // commas, in the fixed order listed. Changing the set or order of fields
                    // changes the stored value for every row saved afterwards.
                    string crc = string.Join(",", new string[]
                    {
                CrcUtility.CalculateCRC(rows["Temp_Id"]),
                CrcUtility.CalculateCRC(rows["Ques_No"]),
                CrcUtility.CalculateCRC(rows["Section"]),
                CrcUtility.CalculateCRC(rows["Block"]),
                CrcUtility.CalculateCRC(rows["Other_Details_Label"]),
                CrcUtility.CalculateCRC(rows["X"]),
                CrcUtility.CalculateCRC(rows["Y"]),
                CrcUtility.CalculateCRC(rows["Height"]),
                CrcUtility.CalculateCRC(rows["Width"]),
                CrcUtility.CalculateCRC(rows["Capture_Roll_No"]),
                CrcUtility.CalculateCRC(rows["Subject_Code"]),
                CrcUtility.CalculateCRC(rows["Paper_Type"]),
                CrcUtility.CalculateCRC(rows["OMR_Barcode"]),
                CrcUtility.CalculateCRC(rows["Mobile_Number"]),
                CrcUtility.CalculateCRC(rows["Other1"]),
                CrcUtility.CalculateCRC(rows["Other2"]),
                CrcUtility.CalculateCRC(rows["Other3"]),
                CrcUtility.CalculateCRC(rows["Other4"]),
                CrcUtility.CalculateCRC(rows["RectangleId"]),
                CrcUtility.CalculateCRC(rows["ExamId"]),
                CrcUtility.CalculateCRC(rows["OrganizationId"]),
                CrcUtility.CalculateCRC(rows["Created_By"]),
                CrcUtility.CalculateCRC(rows["Created_Date"]),
                CrcUtility.CalculateCRC(rows["Created_IP_Last"]),
                CrcUtility.CalculateCRC(rows["Updated_Ip_Last"])
                    });

                    // The CRC update is keyed by the values read back, not by the dropdowns, so it
                    // targets exactly the rows fetched in pass two.
                    string updateTemplateQuery = @"UPDATE Template_Child 
                                      SET CRC = @CRC 
                                      WHERE Temp_Id = @TempId 
                                        AND ExamId = @ExamId";

                    if (isImgInfoGrid)
                    {
                        updateTemplateQuery += " AND Ques_No = @QuesNo";
                    }
                    else
                    {
                        updateTemplateQuery += " AND Other_Details_Label = @OtherDetailsLabel";
                    }

                    using (var updateCommand = _dbManager.CreateCommand(updateTemplateQuery, connection))
                    {
                        AddParameter(updateCommand, "@CRC", crc);
                        AddParameter(updateCommand, "@TempId", rows["Temp_Id"]);
                        AddParameter(updateCommand, "@ExamId", rows["ExamId"]);

                        if (isImgInfoGrid)
                        {
                            AddParameter(updateCommand, "@QuesNo", rows["Ques_No"]);
                        }
                        else
                        {
                            AddParameter(updateCommand, "@OtherDetailsLabel", rows["Other_Details_Label"]);
                        }

                        updateCommand.ExecuteNonQuery();
                    }
                }


                // Reached only when all three passes succeed.
                connection.Close();
            }
            catch (Exception ex)
            {
                // Logs the message with this method's name and the current line number. Nothing is
                // rethrown, and the connection is not closed on this path.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Finishes the interaction that bigimg_MouseDown began. It saves a moved drawn box or a
        /// dragged highlighted box, or selects grid rows for a clicked loaded box. It then resets
        /// all interaction flags and repaints.
        /// </summary>
        private void bigimg_MouseUp(object sender, MouseEventArgs e)
        {
            // A whole-box move of the drawn rectangle is saved only when no resize started; a
            // handle resize is not saved here.
            if (isDraggingRectangle && !isResizing2)
            {
                int rowIndex = -1;
                bool isImgInfoGrid = false;
                // The question grid takes precedence when both grids have a clicked row.
                if (clickedRowIndexImgInfo >= 0)
                {
                    rowIndex = clickedRowIndexImgInfo;
                    isImgInfoGrid = true;
                }
                else if (clickedRowIndexOtherDetails >= 0)
                {
                    rowIndex = clickedRowIndexOtherDetails;
                }
                else
                {
                    MessageBox.Show("Please select a row in Questions or Other Details Grid.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning here also skips the flag reset at the end of this handler.
                    return;
                }
                // A failed save is logged inside the call, and the reload below still runs.
                UpdateRectangleCoordinatesInDatabase(drawingRectangle, rowIndex, isImgInfoGrid);
                LoadGridAndThatBoundingBox();
                drawingRectangle = Rectangle.Empty;
                btnaddbox.Visible = false;
            }

            // Set by bigimg_MouseDown when the press landed inside the highlighted rectangle.
            if (isDragging)
            {
                int rowIndex = -1;
                bool isImgInfoGrid = false;
                // The target grid is chosen by which column was last clicked in each grid: column
                // 5 of grdimageinfo or column 4 of grdOtherDetails. The question grid is checked
                // first.
                if (clickEditColumnImgInfo == 5)
                {
                    rowIndex = clickedRowIndexImgInfo;
                    isImgInfoGrid = true;
                }
                else if (clickEditColumnOther == 4)
                {
                    rowIndex = clickedRowIndexOtherDetails;
                }
                else
                {
                    MessageBox.Show("Please select a row in grdimageinfo or grdotherdetails.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                isDragging = false;
                // Saves the highlighted rectangle for the selected rows of that grid, then drops
                // every piece of selection state tied to the old layout.
                UpdateCoordinatesInDatabaseInEditButton(highlightedRectangle, rowIndex, isImgInfoGrid);
                selected_Load_rectangles = Rectangle.Empty;
                btndeletebox.Visible = false;
                highlightedRectangle = Rectangle.Empty;
                selected_Load_rectangles = Rectangle.Empty;
                loadrectangles.Clear();
                // Calls the template dropdown handler directly, with this mouse event as its
                // arguments, to reload the template's data after the save.
                ddltemplate_SelectedIndexChanged(sender, e);

            }

            // Skipped after a highlighted-box drag, because that branch has just emptied
            // selected_Load_rectangles.
            if (selected_Load_rectangles != Rectangle.Empty)
            {
                foreach (var loadr in loadrectangles)
                {
                    // Rectangle equality compares X, Y, Width and Height, so only a loaded box
                    // identical to the one picked on mouse down matches.
                    if (loadr == selected_Load_rectangles)
                    {
                        highlightedRectangle = Rectangle.Empty;
                        selectedRowRectangle = Rectangle.Empty;
                        drawingRectangle = Rectangle.Empty;
                        txtheight.Text = loadr.Height.ToString();
                        txtwidth.Text = loadr.Width.ToString();
                        // Each grid is searched by the box's X and Y; -1 means no row in that grid
                        // holds this position.
                        int rowIndex = GetRowIndexFromRectangle(loadr, grdimageinfo);
                        int rowIndex2 = GetRowIndexFromRectangle(loadr, grdOtherDetails);

                        // A positive answer-block size selects the whole block of question rows
                        // that holds the box's row. Empty, non-numeric, zero or negative input
                        // falls back to a single-row highlight, which also keeps the block
                        // arithmetic from dividing by zero.
                        if (int.TryParse(txtAnsBlockSize.Text, out int blockSize) && blockSize > 0)
                        {
                            if (rowIndex >= 0)
                            {
                                // Scrolls so the box's own row, not the first row of its block, is
                                // at the top of the grid.
                                SelectRowsInBlock(rowIndex, blockSize);

                                // Scroll to the first selected row in the DataGridView
                                if (rowIndex < grdimageinfo.Rows.Count)
                                {
                                    grdimageinfo.FirstDisplayedScrollingRowIndex = rowIndex;
                                }
                            }
                        }
                        else
                        {
                            if (rowIndex >= 0)
                            {
                                // Single-row highlight for the question grid when no usable block
                                // size is given.
                                HighlightSelectedRow(rowIndex, grdimageinfo);

                                // Scroll to the first selected row in the DataGridView
                                if (rowIndex < grdimageinfo.Rows.Count)
                                {
                                    grdimageinfo.FirstDisplayedScrollingRowIndex = rowIndex;
                                }
                            }
                        }
                        // The other-details grid is checked on its own, so a position found in
                        // both grids highlights a row in each.
                        if (rowIndex2 >= 0)
                        {
                            HighlightSelectedRow(rowIndex2, grdOtherDetails);

                            // Scroll to the first selected row in the DataGridView
                            if (rowIndex2 < grdOtherDetails.Rows.Count)
                            {
                                grdOtherDetails.FirstDisplayedScrollingRowIndex = rowIndex2;
                            }
                        }
                        // A picked loaded box can be deleted but not added again.
                        btnaddbox.Visible = false;
                        btndeletebox.Visible = true;

                    }
                }
            }

            // Every interaction flag is cleared on each release, including after a save, so the
            // next press starts from a clean state.
            isDraggingTopLeft = false;
            isDraggingTopRight = false;
            isDraggingBottomLeft = false;
            isDraggingBottomRight = false;
            isDraggingLeft = false;
            isDraggingRight = false;
            isDraggingTop = false;
            isDraggingBottom = false;
            isDraggingRectangle = false;
            isDrawingRectangle = false; // End resizing
            isResizing2 = false; // End resizing
            isDrawing = false;
            isDraggingHighlightRec = false;
            ishighlightedRectangle = false;
            isResizingHighlight = false;
            // The multi-selection list is emptied on every release.
            rectangles.Clear();
            // Invalidate asks for a repaint. Removing bigimg_Paint before adding it keeps exactly
            // one subscription, because -= does nothing when the handler is not attached.
            bigimg.Invalidate();
            bigimg.Paint -= bigimg_Paint;
            bigimg.Paint += bigimg_Paint;
        }

        /// <summary>
        /// Rebuilds the grid data and then overlays the boxes. Runs after a move of the drawn
        /// rectangle has been saved.
        /// </summary>
        private void LoadGridAndThatBoundingBox()
        {
            LoadDataForGridView();
            CreateRow();
            // Called once for each of the nine flag columns that the CRC also covers, passing the
            // column name and its caption.
            ShowRecOnImage1("Capture_Roll_No", "Capture Roll No");
            ShowRecOnImage1("Subject_Code", "Subject Code");
            ShowRecOnImage1("Paper_Type", "Paper Type");
            ShowRecOnImage1("OMR_Barcode", "Barcode");
            ShowRecOnImage1("Mobile_Number", "Mobile Number");
            ShowRecOnImage1("Other1", "Other 1");
            ShowRecOnImage1("Other2", "Other 2");
            ShowRecOnImage1("Other3", "Other 3");
            ShowRecOnImage1("Other4", "Other 4");
        }
        /// <summary>
        /// Saves the moved drawn rectangle with the same three passes as
        /// UpdateCoordinatesInDatabaseInEditButton. The same rules apply: coordinates are written
        /// to every selected row of the chosen grid, rows are keyed by cell 0, and failures are
        /// logged and swallowed.
        /// </summary>
        private void UpdateRectangleCoordinatesInDatabase(Rectangle drawingRectangle, int rowIndex, bool isImgInfoGrid)
        {
            try
            {
                // Shares the form-level connection with the other database code and closes it only
                // on success.
                DbConnecton();

                string updateQuery = @"UPDATE Template_Child 
                         SET X = @X, 
                             Y = @Y, 
                             Width = @Width,
                             Height = @Height,
                             Updated_IP_Last = @Updated_IP_Last
                         WHERE ";
                if (isImgInfoGrid)
                {
                    updateQuery += "Temp_Id = @TempId AND ExamId = @ExamId AND Ques_No = @QuesNo";
                }
                else
                {
                    updateQuery += "Temp_Id = @TempId AND ExamId = @ExamId AND Other_Details_Label = @OtherDetailsLabel";
                }

                // The grid flag comes from bigimg_MouseUp: the question grid when it has a clicked
                // row, otherwise the other-details grid.
                var para = isImgInfoGrid ? grdimageinfo : grdOtherDetails;
                var result = new List<Dictionary<string, string>>();
                // Each selected row gets the same drawingRectangle coordinates, plus the machine's
                // IP as the last updater.
                foreach (DataGridViewRow row in para.SelectedRows)
                {
                    using (var command = _dbManager.CreateCommand(updateQuery, connection))
                    {
                        AddParameter(command, "@X", drawingRectangle.X);
                        AddParameter(command, "@Y", drawingRectangle.Y);
                        AddParameter(command, "@Width", drawingRectangle.Width);
                        AddParameter(command, "@Height", drawingRectangle.Height);
                        AddParameter(command, "@Updated_IP_Last", ipAddress);
                        AddParameter(command, "@ExamId", ddlexamName.SelectedValue);
                        if (isImgInfoGrid)
                        {
                            AddParameter(command, "@TempId", ddltemplate.SelectedValue);
                            AddParameter(command, "@QuesNo", row.Cells[0].Value);
                        }
                        else
                        {
                            AddParameter(command, "@TempId", ddltemplate.SelectedValue);
                            AddParameter(command, "@OtherDetailsLabel", row.Cells[0].Value);
                        }
                        command.ExecuteNonQuery();
                    }
                }

                // Rows are read back after all updates, so the CRC reflects the stored coordinates
                // together with the section name joined from Section_Master.
                foreach (DataGridViewRow row in para.SelectedRows)
                {
                    string selectQuestionQuery = @"
                                    SELECT DISTINCT TC.Temp_Id,
                                                TC.Ques_No,
                                                SM.Name AS Section,
                                                TC.BlockId AS[Block],
                                                TC.X,
                                                TC.Y,
                        TC.Height,TC.Width,TC.Other_Details_Label,
                        CASE WHEN TC.Capture_Roll_No = 1 THEN '1' ELSE '0' END AS Capture_Roll_No,
                        CASE WHEN TC.Subject_Code = 1 THEN '1' ELSE '0' END AS Subject_Code,
                        CASE WHEN TC.Paper_Type = 1 THEN '1' ELSE '0' END AS Paper_Type,
                        CASE WHEN TC.OMR_Barcode = 1 THEN '1' ELSE '0' END AS OMR_Barcode,
                        CASE WHEN TC.Mobile_Number = 1 THEN '1' ELSE '0' END AS Mobile_Number,
                        CASE WHEN TC.Other1 = 1 THEN '1' ELSE '0' END AS Other1,
                        CASE WHEN TC.Other2 = 1 THEN '1' ELSE '0' END AS Other2,
                        CASE WHEN TC.Other3 = 1 THEN '1' ELSE '0' END AS Other3,
                        CASE WHEN TC.Other4 = 1 THEN '1' ELSE '0' END AS Other4,
                                                            TC.RectangleId,TC.ExamId,TC.OrganizationId,
                                                            TC.Created_By,TC.Created_Date,
                        			TC.Created_IP_Last,TC.Updated_Ip_Last
                                    FROM Template_Child TC
                                        JOIN Section_Master SM ON TC.Ques_No 
                                                             BETWEEN SM.FromQuestion 
                                                                 AND SM.ToQuestion
                                    WHERE TC.Temp_Id = @TempId 
                                                AND SM.ExamId = TC.ExamId 
                                                AND TC.ExamId = @ExamId";

                    if (isImgInfoGrid)
                    {
                        selectQuestionQuery += " AND TC.Ques_No = @QuesNo";
                    }
                    else
                    {
                        selectQuestionQuery += " AND TC.Other_Details_Label = @OtherDetailsLabel";
                    }

                    using (var selectCommand = _dbManager.CreateCommand(selectQuestionQuery, connection))
                    {
                        AddParameter(selectCommand, "@TempId", ddltemplate.SelectedValue);
                        AddParameter(selectCommand, "@ExamId", ddlexamName.SelectedValue);

                        if (isImgInfoGrid)
                        {
                            AddParameter(selectCommand, "@QuesNo", row.Cells[0].Value);
                        }
                        else
                        {
                            AddParameter(selectCommand, "@OtherDetailsLabel", row.Cells[0].Value);
                        }

                        using (var queReader = _dbManager.CreateDataReader(selectCommand))
                        {
                            while (queReader.Read())
                            {
                                var columnData = new Dictionary<string, string>
                                {
                                    ["Temp_Id"] = queReader["Temp_Id"]?.ToString(),
                                    ["Ques_No"] = queReader["Ques_No"]?.ToString(),
                                    ["Section"] = queReader["Section"]?.ToString(),
                                    ["Block"] = queReader["Block"]?.ToString(),
                                    ["X"] = queReader["X"]?.ToString(),
                                    ["Y"] = queReader["Y"]?.ToString(),
                                    ["Width"] = queReader["Width"]?.ToString(),
                                    ["Height"] = queReader["Height"]?.ToString(),
                                    ["Other_Details_Label"] = queReader["Other_Details_Label"]?.ToString(),
                                    ["Capture_Roll_No"] = queReader["Capture_Roll_No"]?.ToString(),
                                    ["Subject_Code"] = queReader["Subject_Code"]?.ToString(),
                                    ["Paper_Type"] = queReader["Paper_Type"]?.ToString(),
                                    ["OMR_Barcode"] = queReader["OMR_Barcode"]?.ToString(),
                                    ["Mobile_Number"] = queReader["Mobile_Number"]?.ToString(),
                                    ["Other1"] = queReader["Other1"]?.ToString(),
                                    ["Other2"] = queReader["Other2"]?.ToString(),
                                    ["Other3"] = queReader["Other3"]?.ToString(),
                                    ["Other4"] = queReader["Other4"]?.ToString(),
                                    ["RectangleId"] = queReader["RectangleId"]?.ToString(),
                                    ["ExamId"] = queReader["ExamId"]?.ToString(),
                                    ["OrganizationId"] = queReader["OrganizationId"]?.ToString(),
                                    ["Created_By"] = queReader["Created_By"]?.ToString(),
                                    ["Created_Date"] = queReader["Created_Date"]?.ToString(),
                                    ["Created_IP_Last"] = queReader["Created_IP_Last"]?.ToString(),
                                    ["Updated_Ip_Last"] = queReader["Updated_Ip_Last"]?.ToString()
                                };
                                result.Add(columnData);

                            }
                        }
                    }

                }

                foreach (var rows in result)
                {
                    // Same 25 fields in the same order as the other save path, so both paths
                    // produce CRC strings in the same layout. The trailing comma inside the array
                    // initializer adds no element.
                    string crc = string.Join(",", new string[]
                    {
                CrcUtility.CalculateCRC(rows["Temp_Id"]),
                CrcUtility.CalculateCRC(rows["Ques_No"]),
                CrcUtility.CalculateCRC(rows["Section"]),
                CrcUtility.CalculateCRC(rows["Block"]),
                CrcUtility.CalculateCRC(rows["Other_Details_Label"]),
                CrcUtility.CalculateCRC(rows["X"]),
                CrcUtility.CalculateCRC(rows["Y"]),
                CrcUtility.CalculateCRC(rows["Height"]),
                CrcUtility.CalculateCRC(rows["Width"]),
                CrcUtility.CalculateCRC(rows["Capture_Roll_No"]),
                CrcUtility.CalculateCRC(rows["Subject_Code"]),
                CrcUtility.CalculateCRC(rows["Paper_Type"]),
                CrcUtility.CalculateCRC(rows["OMR_Barcode"]),
                CrcUtility.CalculateCRC(rows["Mobile_Number"]),
                CrcUtility.CalculateCRC(rows["Other1"]),
                CrcUtility.CalculateCRC(rows["Other2"]),
                CrcUtility.CalculateCRC(rows["Other3"]),
                CrcUtility.CalculateCRC(rows["Other4"]),
                CrcUtility.CalculateCRC(rows["RectangleId"]),
                CrcUtility.CalculateCRC(rows["ExamId"]),
                CrcUtility.CalculateCRC(rows["OrganizationId"]),
                CrcUtility.CalculateCRC(rows["Created_By"]),
                CrcUtility.CalculateCRC(rows["Created_Date"]),
                CrcUtility.CalculateCRC(rows["Created_IP_Last"]),
                CrcUtility.CalculateCRC(rows["Updated_Ip_Last"]),
                    });

                    string updateTemplateQuery = @"UPDATE Template_Child 
                                      SET CRC = @CRC 
                                      WHERE Temp_Id = @TempId 
                                        AND ExamId = @ExamId";

                    if (isImgInfoGrid)
                    {
                        updateTemplateQuery += " AND Ques_No = @QuesNo";
                    }
                    else
                    {
                        updateTemplateQuery += " AND Other_Details_Label = @OtherDetailsLabel";
                    }

                    using (var updateCommand = _dbManager.CreateCommand(updateTemplateQuery, connection))
                    {
                        AddParameter(updateCommand, "@CRC", crc);
                        // The WHERE values come from the row just read, which keeps the CRC on the
                        // row it was computed from.
                        AddParameter(updateCommand, "@TempId", rows["Temp_Id"]);
                        AddParameter(updateCommand, "@ExamId", rows["ExamId"]);

                        if (isImgInfoGrid)
                        {
                            AddParameter(updateCommand, "@QuesNo", rows["Ques_No"]);
                        }
                        else
                        {
                            AddParameter(updateCommand, "@OtherDetailsLabel", rows["Other_Details_Label"]);
                        }

                        updateCommand.ExecuteNonQuery();
                    }
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                // Logs with this method's name; nothing is rethrown, so bigimg_MouseUp goes on to
                // reload.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Finds the first grid row whose X and Y cells equal the rectangle's position. Width and
        /// height are not compared, so two boxes that share a top-left corner resolve to the same
        /// row.
        /// </summary>
        private int GetRowIndexFromRectangle(Rectangle loadr, DataGridView dataGridView)
        {
            // Loop through the DataGridView rows
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                object xValue = null;
                object yValue = null;

                // Check if the DataGridView is grdOtherDetails and adjust the cell indices
                if (dataGridView == grdOtherDetails)
                {
                    // The other-details grid keeps X and Y in cells 2 and 3; the question grid
                    // keeps them one column later, in cells 3 and 4.
                    xValue = dataGridView.Rows[i].Cells[2].Value; // X coordinate
                    yValue = dataGridView.Rows[i].Cells[3].Value; // Y coordinate
                }
                else
                {
                    xValue = dataGridView.Rows[i].Cells[3].Value; // X coordinate
                    yValue = dataGridView.Rows[i].Cells[4].Value; // Y coordinate
                }

                // Rows with database-null coordinates are skipped instead of converted.
                if (xValue != DBNull.Value && yValue != DBNull.Value)
                {
                    int x = Convert.ToInt32(xValue);
                    int y = Convert.ToInt32(yValue);

                    // Check if the rectangle's coordinates match the row values
                    if (loadr.X == x && loadr.Y == y)
                    {
                        // Earlier rows win when several share the same position.
                        return i; // Return the row index if the coordinates match
                    }
                }
            }

            // Callers treat a negative index as no matching row and skip highlighting.
            return -1; // Return -1 if the rectangle doesn't match any row
        }
        /// <summary>
        /// Selects the fixed-size block of consecutive rows that holds rowIndex. For example,
        /// rowIndex 7 with blockSize 5 gives rows 5 to 9. blockSize must be positive, or the modulo
        /// throws.
        /// </summary>
        private void SelectRowsInBlock(int rowIndex, int blockSize, DataGridView dataGridView)
        {
            // Determine the block range based on the block size
            int blockStartIndex = rowIndex - (rowIndex % blockSize);
            // The end is clamped to the last row, so a partial final block is still selected. With
            // 8 rows, rowIndex 7 and blockSize 5, rows 5 to 7 are selected.
            int blockEndIndex = Math.Min(blockStartIndex + blockSize - 1, dataGridView.Rows.Count - 1);

            // Clear previous selection
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Clearing first leaves only the block selected.
                row.Selected = false;
            }

            // Select rows in the same block
            for (int i = blockStartIndex; i <= blockEndIndex; i++)
            {
                dataGridView.Rows[i].Selected = true;
            }
        }
        /// <summary>
        /// Selects a single row. An out-of-range index, such as -1 from GetRowIndexFromRectangle,
        /// leaves the current selection unchanged.
        /// </summary>
        private void HighlightSelectedRow(int rowIndex, DataGridView dataGridView)
        {
            // Clear any previous selection
            if (rowIndex >= 0 && rowIndex < dataGridView.Rows.Count)
            {
                // Clearing before selecting keeps exactly one row selected.
                dataGridView.ClearSelection();
                dataGridView.Rows[rowIndex].Selected = true; // Highlight only the selected row
            }
        }
    }
}
