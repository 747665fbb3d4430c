/*
 * Turns scanned OMR sheet images into answers and cropped region images, and drives TWAIN scanning
 * and folder selection for the form. A scan is converted to grayscale, and the exam and template
 * ids come from stored strings or the combo boxes. The template's regions are then read from the
 * database and each one is cropped; answer regions go through bubble or rounded-rectangle
 * detection and fill the result grid, while other regions go to FetchOtherDetails.
 * btnScanImg_Click copies form settings into fields and installs the form as a message filter;
 * PreFilterMessage handles the TWAIN messages until EndingScan removes the filter. The crop-mark
 * helpers build a crop rectangle from offsets held in fields, text boxes and fixed defaults.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing.Imaging;
using AForge.Imaging;
using AForge.Imaging.Filters;
using System.Reflection;
using CymeVan.Properties;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WIA;
using System.IO;
using System.Configuration;
using ZXing;
using System.Management;
using Newtonsoft.Json;
using AForge;
using System.Text;
using ZXing.Common;
using System.Security.Cryptography;
using ZXing.QrCode;
using Newtonsoft.Json.Linq;

namespace CymeVan
{
	public partial class OMR : Form, IMessageFilter
	{
		// Scan the Images and Save the result
		private void ScanImagesAndSaveResult(Bitmap ScanAndLoadImages)
		{
			pictureBox1.Image = null;
			pictureBox1.Image = ScanAndLoadImages;
			// The weights are the BT.709 luma coefficients, and every crop below is taken from
			// this grayscale copy, so the cropped bitmaps share its pixel format.
			Grayscale filter = new Grayscale(0.2125, 0.7154, 0.0721);
			Bitmap grayscaleInput = filter.Apply(ScanAndLoadImages);


			DbConnecton();

			// A set ExamValue takes priority over the combo box, and a non-numeric ExamValue
			// leaves examid at 0 without falling back to cmbExam.
			int examid = 0;
			if (!string.IsNullOrEmpty(ExamValue))
			{
				if (int.TryParse(ExamValue, out var value))
				{
					examid = value;
				}
			}
			else
			{
				if (int.TryParse(cmbExam.SelectedValue.ToString(), out var cmbExamValue))
				{
					examid = cmbExamValue;
				}
			}

			// The template id follows the same rule: TempValue first, the combo box only when
			// TempValue is null or empty.
			int temp = 0;
			if (!string.IsNullOrEmpty(TempValue))
			{
				if (int.TryParse(TempValue, out var value))
				{
					temp = value;
				}
			}
			else
			{
				if (int.TryParse(cmbTemplate.SelectedValue.ToString(), out var cmbExamValue))
				{
					temp = cmbExamValue;
				}
			}

			// The exam's flag selects one of the two queries below, and a null result is handled
			// the same as 0.
			int? tempAsBoolean = GetTempASBoolean(examid);

			if (connection.State != ConnectionState.Open)
			{
				connection.Open();
			}

			string tc_bbx;
			// Here the template rows are matched through their own ExamId. In the other query
			// Exam_Master is joined by template id and filtered on EM.Eid, so rows are found
			// through the exam that uses the template. Both queries put rows with a null or empty
			// Ques_NO first, then question rows in Ques_No order.
			if (tempAsBoolean == null || tempAsBoolean == 0)
			{
				tc_bbx = @"SELECT TC.X, TC.Y,
                                                        EM.OptionPerQue,
                                                        TC.Width, TC.Height, 
                                                        GE.Answer, TC.Ques_NO, 
                                                        TC.Other_Details_Label,
                                                        OT.OtherDetails_Mark_Type,
                                                        EM.Mark_Type
                                                FROM Template_Child TC
                                                LEFT JOIN Generate_Exam GE ON GE.ExamId = TC.ExamId 
                                                                                AND GE.QueNo = TC.Ques_No
                                                LEFT JOIN Exam_Master EM ON EM.Eid = TC.ExamId
                                                LEFT JOIN OtherDetails_TemplateDetails OT ON OT.OtherDetails_Name = TC.Other_Details_Label 
                                                    AND OT.ExamId = TC.ExamId 
                                                WHERE TC.ExamId = @examId 
                                                AND TC.Temp_Id = @tempId
                                                ORDER BY 
                                                    CASE WHEN TC.Ques_NO IS NULL OR TC.Ques_NO = '' THEN 0 ELSE 1 END,
                                                    TC.Ques_No";
			}
			else
			{
				tc_bbx = @"SELECT TC.X, TC.Y,
                                                        EM.OptionPerQue,
                                                        TC.Width, TC.Height, 
                                                        GE.Answer, TC.Ques_NO, 
                                                        TC.Other_Details_Label,
                                                        OT.OtherDetails_Mark_Type,
                                                        EM.Mark_Type
                                                FROM Template_Child TC
                                                LEFT JOIN Exam_Master EM ON EM.TempId = TC.Temp_Id
                                                LEFT JOIN Generate_Exam GE ON GE.ExamId = EM.Eid 
                                                                                AND GE.QueNo = TC.Ques_No
                                                LEFT JOIN OtherDetails_TemplateDetails OT ON OT.OtherDetails_Name = TC.Other_Details_Label
                                                    AND OT.ExamId = EM.Eid 
                                                WHERE EM.Eid = @examId 
                                                AND TC.Temp_Id = @tempId
                                                ORDER BY 
                                                    CASE WHEN TC.Ques_NO IS NULL OR TC.Ques_NO = '' THEN 0 ELSE 1 END,
                                                    TC.Ques_No";
			}

			// Holds each question's settings so the grid pass below can find OptionPerQue and the
			// mark type by question number. The "Ques. No." column name must match the bracketed
			// name in the Select filter further down.
			DataTable tempDataTable = new DataTable();
			tempDataTable.Columns.Add("Ques. No.", typeof(int));
			tempDataTable.Columns.Add("Answer", typeof(string));
			tempDataTable.Columns.Add("OtherDetailsLabel", typeof(string));
			tempDataTable.Columns.Add("OptionPerQue", typeof(int));
			tempDataTable.Columns.Add("OptionMarkType", typeof(string));

			using (DbCommand comm = _dbManager.CreateCommand(tc_bbx, connection))
			{
				AddParameter(comm, "@examId", examid);
				AddParameter(comm, "@tempId", temp);

				using (DbDataReader dr = comm.ExecuteReader())
				{
					if (dr.HasRows)
					{
						while (dr.Read())
						{
							// Column positions follow the SELECT list: 0 X, 1 Y, 2 OptionPerQue, 3
							// Width, 4 Height, 5 Answer, 6 Ques_NO, 7 label, 8 other-details mark
							// type, 9 exam mark type. NULLs become 0 or an empty string, and
							// reordering the SELECT would break this mapping.
							int bbx = dr.IsDBNull(0) ? 0 : Convert.ToInt32(dr[0]);
							int bby = dr.IsDBNull(1) ? 0 : Convert.ToInt32(dr[1]);
							int bbz = dr.IsDBNull(2) ? 0 : Convert.ToInt32(dr[2]);
							int bbw = dr.IsDBNull(3) ? 0 : Convert.ToInt32(dr[3]);
							int bbh = dr.IsDBNull(4) ? 0 : Convert.ToInt32(dr[4]);
							string bbv = dr.IsDBNull(5) ? "" : dr.GetString(5);
							int bvb = dr.IsDBNull(6) ? 0 : Convert.ToInt32(dr[6]);
							string bvc = dr.IsDBNull(7) ? "" : dr.GetString(7);
							string bvd = dr.IsDBNull(8) ? "" : dr.GetString(8);
							string bve = dr.IsDBNull(9) ? "" : dr.GetString(9);

							// A nonzero question number marks an answer region. A number of 0,
							// whether stored or turned to 0 from NULL, is taken as an
							// other-details region.
							if (bvb != 0)
							{
								// The settings row is added before the size check, so a question
								// with no bounding box still has its settings recorded.
								tempDataTable.Rows.Add(bvb, bbv, bvc, bbz, bve);
								// A width or height of zero or less means no box was set, so no
								// image is cropped for that row.
								if (bbw > 0 && bbh > 0)
								{
									// Check the "mark type" of the question
									if (!string.IsNullOrEmpty(bve))
									{
										// The mark type is matched exactly and case-sensitively.
										// Any other non-empty value shows the warning once for
										// each such row.
										if (bve == "Circle")
										{
											Rectangle cropRectangle = new Rectangle(bbx, bby, bbw, bbh);
											string resultCount = FindFilledBubbles(grayscaleInput, cropRectangle, bbz, examid);
											// Clone needs the rectangle to lie inside the
											// grayscale image; a box reaching past the edge of a
											// smaller scan makes GDI+ throw.
											Bitmap bitmap1 = grayscaleInput.Clone(cropRectangle, grayscaleInput.PixelFormat);
											// Each entry pairs the cropped image with its question
											// number and label, and the grid pass and the viewer
											// below both read this list.
											mappedImages.Add((bitmap1, bvb, bvc));
										}
										else if (bve == "Rounded Rectangle")
										{
											Rectangle cropRectangle = new Rectangle(bbx, bby, bbw, bbh);
											string resultCount = FindFilledRoundedRectangles(grayscaleInput, cropRectangle, bbz, examid);
											Bitmap bitmap1 = grayscaleInput.Clone(cropRectangle, grayscaleInput.PixelFormat);
											mappedImages.Add((bitmap1, bvb, bvc));
										}
										else
										{
											// Error Message
											MessageBox.Show("Please select a valid option mark type for the questions in this exam.", "Invalid Option Mark Type", MessageBoxButtons.OK, MessageBoxIcon.Warning);
										}
									}
								}
							}
							else
							{
								// Other Details Cropped Image
								if (bbw > 0 && bbh > 0)
								{
									// Other-details regions are stored with question number 0 and
									// their label. FetchOtherDetails receives the crop only when
									// the region has its own mark type.
									Rectangle cropRectangle1 = new Rectangle(bbx, bby, bbw, bbh);
									Bitmap bitmap1 = grayscaleInput.Clone(cropRectangle1, grayscaleInput.PixelFormat);
									mappedImages.Add((bitmap1, bvb, bvc));

									if (!string.IsNullOrEmpty(bvd))
									{
										FetchOtherDetails(bvc, bitmap1, bvd);
									}
								}
							}
						}
					}
				}
			}

			// FirstOrDefault on the value tuples gives a default entry with a null Image when no
			// crop matches, and the null check skips such rows. For example, grid row 3 with an
			// entry (bitmap, 3, "") gets a detected answer.
			foreach (DataGridViewRow row in dataGridViewResult.Rows)
			{
				int questionNumber = Convert.ToInt32(row.Cells["Ques. No."].Value);

				var imageMapping = mappedImages.FirstOrDefault(x => x.QuesNo == questionNumber);
				if (imageMapping.Image != null)
				{
					// Taking element [0] requires a settings row with this question number to have
					// been added earlier in this call.
					DataRow[] quesNumbers = tempDataTable.Select($"[Ques. No.] = {questionNumber}");
					int answerCount = Convert.ToInt32(quesNumbers[0]["OptionPerQue"]);
					string optionMarkType = quesNumbers[0]["OptionMarkType"].ToString();
					string resultCount = "";
					if (optionMarkType == "Circle")
					{
						// Detection runs over the whole cropped image, so the rectangle starts at
						// 0,0. answerCount is that question's OptionPerQue, for example 4 options.
						resultCount = FindFilledBubbles(imageMapping.Image, new Rectangle(0, 0, imageMapping.Image.Width, imageMapping.Image.Height), answerCount, examid);
					}
					else if (optionMarkType == "Rounded Rectangle")
					{
						resultCount = FindFilledRoundedRectangles(imageMapping.Image, new Rectangle(0, 0, imageMapping.Image.Width, imageMapping.Image.Height), answerCount, examid);
					}
					row.Cells["Answer"].Value = resultCount;
					chkDetMulAns.Checked = true;
				}
			}

			// Cropped Image Pictures
			if (mappedImages.Count > 0)
			{
				// The viewer starts from the first entry of mappedImages.
				currentIndex = 0;
				DisplayCroppedImage(mappedImages[currentIndex]);
			}
			else
			{
				MessageBox.Show("No bounding box is set inside the particular questions for the selected template.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			// Any value other than Yes, No or Cancel, such as an empty string, leads to Process
			// and SaveData. "Yes" leads to Process and UpdateData for studentIds, and "Cancel"
			// saves nothing. "No" saves nothing and also leaves resultString unchanged; the other
			// three branches reset it to empty for the next sheet.
			if (resultString != ("Yes") && resultString != ("No") && resultString != ("Cancel"))
			{
				Process();
				SaveData();
				resultString = "";
			}
			else if (resultString == ("Yes"))
			{
				Process();
				UpdateData(studentIds);
				resultString = "";
			}
			else if (resultString == ("Cancel"))
			{
				resultString = "";
			}
		}

		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			TwainCommand cmd = this.tw.PassMessage(ref m);
			// Returning false passes the message on to normal dispatch, while returning true at
			// the end consumes it.
			if (cmd == TwainCommand.Not)
				return false;

			switch (cmd)
			{
				case TwainCommand.CloseRequest:
					{
						// EndingScan re-enables the form and removes the filter before the source
						// is closed.
						EndingScan();
						tw.CloseSrc();
						break;
					}
				case TwainCommand.CloseOk:
					{
						EndingScan();
						tw.CloseSrc();
						break;
					}
				case TwainCommand.TransferReady:
					{
						// The pictures are transferred before the scan is ended and the source
						// closed.
						ArrayList pics = tw.TransferPictures();
						EndingScan();
						tw.CloseSrc();
						int i = 0;
						foreach (IntPtr pic in pics)
						{
							++i;
							// Each handle goes to a new PicForm shown as a child of the parent MDI
							// form; the second picture, for example, is titled "ScanPass2_Pic2".
							PicForm frm = new PicForm(pic);
							frm.MdiParent = this.ParentForm;
							frm.Text = "ScanPass" + i.ToString() + "_Pic" + i.ToString();
							frm.Show();
						}
						break;
					}
				case TwainCommand.DeviceEvent:
					{
						break;
					}
			}
			return true;
		}

		/// <summary>
		/// Keeps the choices the transfer code reads in the statics, then installs the message
		/// filter and starts the acquisition; the pages arrive through PreFilterMessage.
		/// </summary>
		private void btnScanImg_Click(object sender, EventArgs e)
		{
			// The flags are kept as the strings "True" or "False" from bool.ToString. The
			// crop-mark methods compare them against "True", and TemplateCreatemessage compares
			// against "False".
			ExistingRBtnValue001 = RadioButtonExisting.Checked.ToString();
			isExistingRBtnValue001Set = true;
			GenerateAnsValue001 = chkGenAnsKey.Checked.ToString();
			isGenAnsValue001Set = true;
			CheckBoxAutoCrop = chkAutoCrop.Checked.ToString();
			BooklateIndex = cmbBooklate1.SelectedIndex;
			BooklateText = cmbBooklate1.Text;
			XTextBox = txtX.Text;
			YTextBox = txtY.Text;
			isADF = chkADF.Checked;
			generateKeyChecked = chkGenAnsKey.Checked;
			// The msgfilter flag stops a repeated click from registering the filter twice. The
			// form stays disabled until EndingScan runs.
			if (!this.msgfilter)
			{
				this.Enabled = false;
				this.msgfilter = true;
				Application.AddMessageFilter(this);
			}
			tw.Acquire();
		}

		/// <summary>Lists the WIA scanners in cmbScanName after the "--SELECT DEVICE--" row.</summary>
		private void listofscanner()
		{
			cmbScanName.Items.Clear();
			cmbScanName.Items.Add("--SELECT DEVICE--");
			DeviceManager deviceManager = new DeviceManager();
			// WIA DeviceInfos is indexed from 1, so the loop runs from 1 through Count inclusive.
			for (int i = 1; i <= deviceManager.DeviceInfos.Count; i++)
			{
				if (deviceManager.DeviceInfos[i].Type == WiaDeviceType.ScannerDeviceType)
				{
					cmbScanName.Items.Add(deviceManager.DeviceInfos[i].Properties["Name"].get_Value().ToString());
				}
			}
			cmbScanName.SelectedIndex = 0;
		}

		// Ending Scan
		void EndingScan()
		{
			// The guard makes repeated calls harmless, as both close commands and the transfer
			// path call this method.
			if (this.msgfilter)
			{
				Application.RemoveMessageFilter(this);
				this.msgfilter = false;
				this.Enabled = true;
				this.Activate();
			}
		}

		private void TemplateCreatemessage()
		{
			// The message appears only when the Existing radio button was off at the time the scan
			// started.
			if (ExistingRBtnValue001 == "False")
			{
				// Error Message
				MessageBox.Show("Please click the 'Create Template' button, otherwise your template will not be saved.", "Template Creation Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		// Setting the value for X,Y
		private void SetXYValues()
		{
			// int.Parse throws FormatException on empty or non-numeric text.
			x1 = int.Parse(txtX.Text);
			y1 = int.Parse(txtY.Text);
		}

		private Rectangle FindCropMarks1(Bitmap image)
		{
			// VarX and VarY are set only once, when either one is 0. The default is 110,210. If
			// either stored text value is non-empty, both are parsed, so an empty one throws.
			if (VarX == 0 || VarY == 0)
			{
				VarX = 110;
				VarY = 210;
				if (!String.IsNullOrEmpty(XTextBox) || !String.IsNullOrEmpty(YTextBox))
				{
					VarX = int.Parse(XTextBox);
					VarY = int.Parse(YTextBox);
				}
			}
			if (ExistingRBtnValue001 == "True")
			{
				// In existing mode the rectangle starts at the stored offset and keeps the full
				// image size.
				return new Rectangle(VarX, VarY, image.Width, image.Height);
			}
			else
			{
				// Here the text boxes are always overwritten with the scanner default, 220,320 for
				// WIA or 110,210 for TWAIN.
				if (rbtnWIA.Checked)
				{
					txtX.Text = "220";
					txtY.Text = "320";
				}

				if (rbtnTWain.Checked)
				{
					txtX.Text = "110";
					txtY.Text = "210";
				}

				// The stored X and Y strings win when both are set; otherwise the values come from
				// the text boxes just filled.
				if (string.IsNullOrEmpty(XTextBox) || string.IsNullOrEmpty(YTextBox))
				{
					x1 = int.Parse(txtX.Text);
					y1 = int.Parse(txtY.Text);
				}
				else
				{
					x1 = int.Parse(XTextBox);
					y1 = int.Parse(YTextBox);
				}
				return new Rectangle(x1, y1, image.Width, image.Height);
			}
		}

		private Rectangle FindCropMarks(Bitmap image)
		{
			if (VarX == 0 || VarY == 0)
			{
				VarX = 110;
				VarY = 210;
				if (!String.IsNullOrEmpty(XTextBox) || !String.IsNullOrEmpty(YTextBox))
				{
					VarX = int.Parse(XTextBox);
					VarY = int.Parse(YTextBox);
				}
			}

			if (ExistingRBtnValue001 == "True")
			{
				// The size shrinks by 380 in width and 1390 in height; a 2480×3508 image, for
				// example, gives a 2100×2118 rectangle.
				return new Rectangle(VarX, VarY, image.Width - 380, image.Height - 1390);
			}
			else
			{
				if (rbtnWIA.Checked)
				{
					// Unlike FindCropMarks1, the defaults are written only when both boxes are
					// empty or "0", so offsets the user typed are kept.
					if ((txtX.Text == "" || txtX.Text == "0") && (txtY.Text == "" || txtY.Text == "0"))
					{
						txtX.Text = "220";
						txtY.Text = "320";
					}

				}

				if (rbtnTWain.Checked)
				{
					if ((txtX.Text == "" || txtX.Text == "0") && (txtY.Text == "" || txtY.Text == "0"))
					{
						txtX.Text = "110";
						txtY.Text = "210";
					}
				}

				if (string.IsNullOrEmpty(XTextBox) || string.IsNullOrEmpty(YTextBox))
				{
					x1 = int.Parse(txtX.Text);
					y1 = int.Parse(txtY.Text);
				}
				else
				{
					x1 = int.Parse(XTextBox);
					y1 = int.Parse(YTextBox);
				}
				return new Rectangle(x1, y1, image.Width - 380, image.Height - 1390);
			}

		}

		private Rectangle FindCropMarksTwainDriver(Bitmap image)
		{
			try
			{
				if (VarX == 0 || VarY == 0)
				{
					VarX = 110;
					VarY = 210;
					if (!String.IsNullOrEmpty(XTextBox) || !String.IsNullOrEmpty(YTextBox))
					{
						VarX = int.Parse(XTextBox);
						VarY = int.Parse(YTextBox);
					}
				}
				if (ExistingRBtnValue001 == "True")
				{
					return new Rectangle(VarX, VarY, image.Width, image.Height);
				}

				if (rbtnWIA.Checked)
				{
					if ((txtX.Text == "" || txtX.Text == "0") && (txtY.Text == "" || txtY.Text == "0"))
					{
						txtX.Text = "220";
						txtY.Text = "320";
					}

				}

				if (rbtnTWain.Checked)
				{
					if ((txtX.Text == "" || txtX.Text == "0") && (txtY.Text == "" || txtY.Text == "0"))
					{
						txtX.Text = "110";
						txtY.Text = "210";
					}
				}

				// Outside existing mode the offset always comes from the text boxes, and the
				// stored XTextBox and YTextBox strings are not read here.
				x1 = int.Parse(txtX.Text);
				y1 = int.Parse(txtY.Text);
				return new Rectangle(x1, y1, image.Width, image.Height);
			}
			catch (Exception ex)
			{
				string methodName = MethodBase.GetCurrentMethod().Name;
				int lineNumber = GetCurrentLineNumber();
				LogError("An error occurred" + ex, methodName, FormName, lineNumber);
				// Any failure is logged and Rectangle.Empty is returned, which has zero size, so
				// CropImage1 cannot build a bitmap from it.
				return Rectangle.Empty;
			}

		}

		// Crop Image
		private Bitmap CropImage1(Bitmap image, Rectangle cropMarks)
		{

			// The source and destination rectangles are the same size, so the marked region is
			// copied at 1:1 scale to the origin. The caller owns the returned bitmap.
			Bitmap croppedImage = new Bitmap(cropMarks.Width, cropMarks.Height);
			using (Graphics g = Graphics.FromImage(croppedImage))
			{
				g.DrawImage(image, new Rectangle(0, 0, cropMarks.Width, cropMarks.Height), cropMarks, GraphicsUnit.Pixel);
			}
			return croppedImage;
		}

		private Bitmap colordropout_image(Bitmap originalImage)
		{
			Bitmap modifiedImage = new Bitmap(originalImage.Width, originalImage.Height);

			for (int x = 0; x < originalImage.Width; x++)
			{
				for (int y = 0; y < originalImage.Height; y++)
				{
					Color pixel = originalImage.GetPixel(x, y);

					// If the pixel is light, convert it to white
					if (pixel.GetBrightness() > 0.5)
					{
						modifiedImage.SetPixel(x, y, Color.White);
					}
					else
					{
						modifiedImage.SetPixel(x, y, pixel); // Keep the original color for dark pixels
					}
				}
			}

			return modifiedImage;
		}

		// Deskew Image
		public Bitmap deskew_image(Bitmap path)
		{
			// The image is redrawn as 24bpp RGB to give the AForge filters a known format, and the
			// grayscale copy is only used to measure skew.
			Bitmap scannedImage = new Bitmap(path.Width, path.Height, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(scannedImage))
			{
				g.DrawImage(path, 0, 0, path.Width, path.Height);
			}
			Grayscale filter = new Grayscale(0.2125, 0.7154, 0.0721);
			Bitmap grayscaleInput = filter.Apply(scannedImage);
			DocumentSkewChecker skewChecker = new DocumentSkewChecker();
			double angle = skewChecker.GetSkewAngle(grayscaleInput);
			// Rotating by the negated angle undoes the measured skew. The corners the rotation
			// uncovers are filled white instead of black.
			var rotationFilter = new RotateBilinear(-angle);
			rotationFilter.FillColor = Color.White;
			Bitmap correctedImage = rotationFilter.Apply(scannedImage);
			return correctedImage;
		}

		private void rbtnWIA_CheckedChanged(object sender, EventArgs e)
		{
			listofscanner();
		}

		private void rbtFolder_CheckedChanged(object sender, EventArgs e)
		{
			if (rbtFolder.Checked)
			{
				// Folder mode always ticks chkADF and shows the folder button; leaving folder mode
				// only hides the button.
				chkADF.Checked = true;
				btnSelectScanImagesFolder.Visible = true;
			}
			else
			{
				btnSelectScanImagesFolder.Visible = false;
			}
		}

		private void RetrieveLastSelectedFolderPath()
		{
			// The `as string` cast gives null for a non-string value, and the folder dialog below
			// then skips this path.
			lastSelectedFolderPath = Settings.Default["LastSelectedFolderPath"] as string;
		}

		private void SaveLastSelectedFolderPath(string selectedFolderPath)
		{

			Settings.Default["LastSelectedFolderPath"] = selectedFolderPath;
			// Save writes the setting to the user's configuration, so the folder is remembered
			// across runs.
			Settings.Default.Save();
		}

		private void ClearAllResultData()
		{
			pictureBox1.Image = null;
			txtRollNo.Text = "";
			txtOMRBarCode.Text = "";
			txtBatch.Text = "";
			txtScannedBooklate.Text = "";
			txtMoNum.Text = "";
			txtSubCode.Text = "";
			OMRSheetPortionImage.Controls.Clear();
			panel1.Controls.Clear();
			SheetPortionTB.Text = "";
			txtPosMark.Text = "";
			txtNagMark.Text = "";
			txtFinalMark.Text = "";
			txtNA.Text = "";
			txtMA.Text = "";
			txtTotalMultiAttemptMarks.Text = "";
			txtPer.Text = "";
		}

		private void btnSelectScanImagesFolder_Click(object sender, EventArgs e)
		{
			CheckAppliedRights();
			ClearAllResultData();
			// Index 0 is the placeholder row, so an exam must be chosen before anything is cleared
			// further or processed.
			if (cmbExam.SelectedIndex == 0 || cmbExam.SelectedValue.ToString() == "--Select--")
			{
				MessageBox.Show("Please select a exam.", "Exam Not Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (cmbTemplate.SelectedIndex == 0 || cmbTemplate.SelectedValue.ToString() == "--Select--")
			{
				MessageBox.Show("Please select a template.", "Template Not Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Existing-template processing cannot be combined with generating an answer key.
			if (RadioButtonExisting.Checked && chkGenAnsKey.Checked)
			{
				MessageBox.Show("You cannot proceed for generate answer key for the exam. Please uncheck the Generate Answer Key checkbox.", "Answer Key Not Set", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
				RetrieveLastSelectedFolderPath();

				// Specify the path to the "Sample Image" folder inside the project's main directory
				string projectFolderName = "Sample Image";
				string projectFolderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, projectFolderName);
				// Check if the "Sample Image" folder exists, use it or fall back to other locations
				if (Directory.Exists(projectFolderPath))
				{
					folderBrowserDialog.SelectedPath = projectFolderPath;
				}
				else if (!string.IsNullOrEmpty(lastSelectedFolderPath))
				{
					folderBrowserDialog.SelectedPath = lastSelectedFolderPath;
				}
				else
				{
					folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				}

				if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					string selectedFolderPath = folderBrowserDialog.SelectedPath;

					SaveLastSelectedFolderPath(selectedFolderPath);
					// Existing template with the answer key already set: process the selected folder
					if (RadioButtonExisting.Checked && !chkGenAnsKey.Checked)
					{
						ShowScannedAnswerGrid();

						string selectedFolder = folderBrowserDialog.SelectedPath;
						int examBlockSize = GetExamBlockSizeFromDatabase();

						if (examBlockSize == 5)
						{
							ProcessImagesBlockWise(selectedFolder);
						}
						else
						{
							ProcessImagesBlockWise(selectedFolder);
						}

					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged with the method name and line number and are not shown to the
				// user.
				string methodName = MethodBase.GetCurrentMethod().Name;
				int lineNumber = GetCurrentLineNumber();
				LogError("An error occurred" + ex, methodName, FormName, lineNumber);
			}
		}

	}
}
