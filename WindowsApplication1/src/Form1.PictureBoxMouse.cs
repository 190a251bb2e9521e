/*
 * Mouse handlers on the page image turn clicks and drags into placed document controls. MouseDown
 * can start one of three drag modes: checkbox detection, control selection or block label
 * detection. Each records pStart/pEnd, raises its b*Mode flag and clips the cursor to the visible
 * image; in auto-size label mode, MouseDown instead places one label at the clicked text box at
 * once. MouseUp tests those flags in turn, clears the one that was set, releases the clip and acts
 * on the dragged rectangle. Image pixels and control coordinates are linked by the scale factors
 * wX/wY together with CalcZoom between iZoomSetting and ZOOM_NORMAL, and gDCUnit holds the current
 * multi-control selection, emptied at every press.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DocControlLib;

namespace WindowsApplication1
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		// マウスが押下されたときに発生イベント
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
			// コントロール選択のコントロールがあれば解除。
			gDCUnit.RemoveAll();

			// マウス左ボタンが押されてる時の処理
            if (e.Button == MouseButtons.Left)
            {
				// pStart and pEnd both start at the press point, so a release without movement
				// leaves a rectangle with no width or height, which the checkbox and selection
				// branches of MouseUp reject.
				if (gIsAutoCheckBoxAddMode) {
					pStart = e.Location;
					pEnd   = e.Location;

					// MouseUp tests bCheckMode; gIsAutoCheckBoxAddMode is not cleared there, so
					// further drags keep adding checkboxes.
					bCheckMode = true;

					// チェックボックス追加機能でマウスのドラッグ。
					Point clientLocOnScreen = new Point(1, 1);
					// The clip runs from panel1 client point (1,1) to the nearer of two
					// bottom-right corners, the panel's client area or the picture box inset by 2
					// px, so the pointer can only move over image that is both shown and inside
					// the panel.
					Point clientSizeOnScreen = new Point(panel1.ClientSize.Width, panel1.ClientSize.Height);
					// Panelのクライアント領域の座標原点画面内の場所を取得．
					clientLocOnScreen = panel1.PointToScreen(clientLocOnScreen);
					// Panelのクライアント領域の右下端の画面内の場所を取得．
					clientSizeOnScreen   = panel1.PointToScreen(clientSizeOnScreen);

					Point imgLocOnScreen = new Point(pictureBox1.Width - 2, pictureBox1.Height - 2); ;
					// 画面の印刷位置を示す座標を取得。
					imgLocOnScreen = pictureBox1.PointToScreen(imgLocOnScreen);

					Point clipSize = new Point();
					// Example in screen coordinates: the panel client spans 101 to 900 across and
					// the image ends at 1300; since 1300 > 900 the width is 900 - 101 = 799, and
					// the scrolled-off part of the image cannot be reached.
					if (imgLocOnScreen.X > clientSizeOnScreen.X)
						clipSize.X = clientSizeOnScreen.X - clientLocOnScreen.X;
					else
						clipSize.X = imgLocOnScreen.X - clientLocOnScreen.X;

					if (imgLocOnScreen.Y > clientSizeOnScreen.Y)
						clipSize.Y = clientSizeOnScreen.Y - clientLocOnScreen.Y;
					else
						clipSize.Y = imgLocOnScreen.Y - clientLocOnScreen.Y;

					// The clip stays in force until MouseUp sets Cursor.Clip back to
					// Rectangle.Empty.
					Cursor.Clip = new Rectangle(clientLocOnScreen.X, clientLocOnScreen.Y,
												clipSize.X, clipSize.Y);

				} else if (gIsControlSelectMode) {
					pStart = e.Location;
					pEnd   = e.Location;

					bSelectMode = true;

					// Same cursor clipping as the checkbox drag; only the flag set above differs.
					Point clientLocOnScreen = new Point(1, 1);
					Point clientSizeOnScreen = new Point(panel1.ClientSize.Width, panel1.ClientSize.Height);
					// Panelのクライアント領域の座標原点画面内の場所を取得．
					clientLocOnScreen = panel1.PointToScreen(clientLocOnScreen);
					// Panelのクライアント領域の右下端の画面内の場所を取得．
					clientSizeOnScreen   = panel1.PointToScreen(clientSizeOnScreen);

					Point imgLocOnScreen = new Point(pictureBox1.Width - 2, pictureBox1.Height - 2); ;
					// 画面の印刷位置を示す座標を取得。
					imgLocOnScreen = pictureBox1.PointToScreen(imgLocOnScreen);

					Point clipSize = new Point();
					if (imgLocOnScreen.X > clientSizeOnScreen.X)
						clipSize.X = clientSizeOnScreen.X - clientLocOnScreen.X;
					else
						clipSize.X = imgLocOnScreen.X - clientLocOnScreen.X;

					if (imgLocOnScreen.Y > clientSizeOnScreen.Y)
						clipSize.Y = clientSizeOnScreen.Y - clientLocOnScreen.Y;
					else
						clipSize.Y = imgLocOnScreen.Y - clientLocOnScreen.Y;

					Cursor.Clip = new Rectangle(clientLocOnScreen.X, clientLocOnScreen.Y,
												clipSize.X, clipSize.Y);
				} else if (gIsControlBlockMode) {
					pStart = e.Location;
					pEnd   = e.Location;

					bBlockMode = true;

					// Same cursor clipping again, for the block drag.
					Point clientLocOnScreen = new Point(1, 1);
					Point clientSizeOnScreen = new Point(panel1.ClientSize.Width, panel1.ClientSize.Height);
					// Panelのクライアント領域の座標原点画面内の場所を取得．
					clientLocOnScreen = panel1.PointToScreen(clientLocOnScreen);
					// Panelのクライアント領域の右下端の画面内の場所を取得．
					clientSizeOnScreen   = panel1.PointToScreen(clientSizeOnScreen);

					Point imgLocOnScreen = new Point(pictureBox1.Width - 2, pictureBox1.Height - 2); ;
					// 画面の印刷位置を示す座標を取得。
					imgLocOnScreen = pictureBox1.PointToScreen(imgLocOnScreen);

					Point clipSize = new Point();
					if (imgLocOnScreen.X > clientSizeOnScreen.X)
						clipSize.X = clientSizeOnScreen.X - clientLocOnScreen.X;
					else
						clipSize.X = imgLocOnScreen.X - clientLocOnScreen.X;

					if (imgLocOnScreen.Y > clientSizeOnScreen.Y)
						clipSize.Y = clientSizeOnScreen.Y - clientLocOnScreen.Y;
					else
						clipSize.Y = imgLocOnScreen.Y - clientLocOnScreen.Y;

					Cursor.Clip = new Rectangle(clientLocOnScreen.X, clientLocOnScreen.Y,
												clipSize.X, clipSize.Y);
				} else if (gIsAutoResizeLabelTextAddMode && (gTextPriorWidth || gTextPriorHeight)) {
					// wX/wY turn control coordinates at ZOOM_NORMAL into image pixels, because
					// client width / iZoomSetting * 100 is the unzoomed display width. E.g. a 2480
					// px wide image shown 310 px wide at zoom 50 gives 310 / 50 * 100 = 620 and wX
					// = 4.
					float wX = pictureBox1.Image.Width  / ((float)pictureBox1.ClientSize.Width / iZoomSetting * 100f);
					float wY = pictureBox1.Image.Height / ((float)pictureBox1.ClientSize.Height / iZoomSetting * 100f);

					// オートサイズラベルテキスト画面追加。
					Cursor holdCursor = this.Cursor;
					toolStripStatusLabel1.Text = "ラベルテキスト追加中…";
					// The wait cursor and status text cover the box search; holdCursor is put back
					// at the end whether or not a box was found.
					this.Cursor = Cursors.WaitCursor;

					// マウス座標と画像の座標は異なるので座標合わせる。
					Point pSel = e.Location;
					// The mouse point is first taken back to ZOOM_NORMAL by CalcZoom and then
					// scaled by wX/wY; the label placement below undoes these two steps in reverse
					// order.
					if (iZoomSetting != ZOOM_NORMAL) {
						pSel.X = CalcZoom(pSel.X, iZoomSetting, ZOOM_NORMAL);
						pSel.Y = CalcZoom(pSel.Y, iZoomSetting, ZOOM_NORMAL);
					}
					pSel.X = (int)(pSel.X * wX);
					pSel.Y = (int)(pSel.Y * wY);
					// This branch is entered only when gTextPriorWidth or gTextPriorHeight is set,
					// so a false priority here means height priority.
					setUpInfo.priority = gTextPriorWidth;
					wolfTextBox.BMPWidth  = pictureBox1.Image.Width;
					wolfTextBox.BMPHeight = pictureBox1.Image.Height;
					// getBox receives the point in image pixels and the image size through
					// BMPWidth/BMPHeight; a null result creates no label, and only the status text
					// and cursor are reset.
					BoxInfo boxInfo = wolfTextBox.getBox(pSel, setUpInfo);
					if (boxInfo != null) {
						pictureBox1.Invalidate();
						LabelText labelText1 = new LabelText();

                        // Each new control is wired to the shared click handler and to the
                        // duplicate-control handler, and takes the next number from
                        // gLabelTextCount as its ControlName.
                        labelText1.MouseClick += new System.Windows.Forms.MouseEventHandler(ControlSelect_MouseClick);
                        labelText1.OnCopyControl+=new EventHandler(選択コントロールの複製VToolStripMenuItem_Click);
						gLabelTextCount++;	// 連番発行。
						labelText1.ControlName = gLabelTextCount.ToString();

						// When CSV data is loaded, the first csvList entry goes to the label as a
						// string array; CsvMode is set even if that entry is not a string[] and
						// the cast yields null.
						if (csvList != null && csvList.Count > 0) {
							labelText1.CsvList = csvList[0] as string[];
							labelText1.CsvMode = true;
						}

						pictureBox1.Controls.Add(labelText1);
						// Child index 0 puts the new control at the front of the z-order, above
						// earlier controls.
						pictureBox1.Controls.SetChildIndex(labelText1, 0);

						// Box corners go from image pixels back to control coordinates by dividing
						// by wX/wY, truncating and adding 1. E.g. Start.X 400 with wX 4 gives 101,
						// and a box from 400 to 800 gives width 101.
						Point labelTextPoint = new Point((int)(boxInfo.Start.X / wX) + 1,
														 (int)(boxInfo.Start.Y / wY) + 1);

						Size labelTextSize = new Size((int)((boxInfo.End.X - boxInfo.Start.X) / wX) + 1,
													  (int)((boxInfo.End.Y - boxInfo.Start.Y) / wY) + 1);

						// The label is then scaled from ZOOM_NORMAL to the current zoom so it
						// lands on the displayed image.
						if (iZoomSetting != ZOOM_NORMAL) {
							labelTextPoint.X  = CalcZoom(labelTextPoint.X,  ZOOM_NORMAL, iZoomSetting);
							labelTextPoint.Y  = CalcZoom(labelTextPoint.Y,  ZOOM_NORMAL, iZoomSetting);
							labelTextSize.Width  = CalcZoom(labelTextSize.Width,  ZOOM_NORMAL, iZoomSetting);
							labelTextSize.Height = CalcZoom(labelTextSize.Height, ZOOM_NORMAL, iZoomSetting);
						}

						labelText1.Location  = labelTextPoint;
						labelText1.Size = labelTextSize;

						// The label keeps the zoom it was created at, and it receives the editable
						// area from GetEditBounds as ParentBounds.
						labelText1.Zoom = iZoomSetting;

						labelText1.ParentBounds = GetEditBounds();

						labelText1.Select();
					}
					boxInfo = null;
					
					// The status text returns to the mode description, replacing the progress
					// text.
					if (gTextPriorWidth) {
						// 幅優先。
						toolStripStatusLabel1.Text = "ラベルテキスト自動サイズ調整追加モード中(幅優先)";
					} else if (gTextPriorHeight) {
						// 高さ優先。
						toolStripStatusLabel1.Text = "ラベルテキスト自動サイズ調整追加モード中(高さ優先)";
					}
					this.Cursor = holdCursor;
				}
			}
		}

		// マウスボタンが離されたときに発生イベント
		private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
		{
			if (bCheckMode) {
				float wX = pictureBox1.Image.Width  / ((float)pictureBox1.ClientSize.Width / iZoomSetting * 100f);
				float wY = pictureBox1.Image.Height / ((float)pictureBox1.ClientSize.Height / iZoomSetting * 100f);

				// チェックボックス自動追加機能でマウスのドラッグ終了。
				pEnd = e.Location;
				bCheckMode = false;
				// The clip is released before the size check, so a click without a drag still
				// frees the pointer.
				Cursor.Clip = System.Drawing.Rectangle.Empty;

				// A drag with no width or no height returns here and adds nothing.
				if (pEnd.X == pStart.X || pEnd.Y == pStart.Y) {
					return;
				}

				// マウス座標と画像の座標は異なるので座標合わせる。
				if (iZoomSetting != ZOOM_NORMAL) {
					// pStart and pEnd are overwritten in place with image-pixel values and stay
					// that way until the next press resets them.
					pStart.X = CalcZoom(pStart.X, iZoomSetting, ZOOM_NORMAL);
					pStart.Y = CalcZoom(pStart.Y, iZoomSetting, ZOOM_NORMAL);
					pEnd.X   = CalcZoom(pEnd.X,   iZoomSetting, ZOOM_NORMAL);
					pEnd.Y   = CalcZoom(pEnd.Y,   iZoomSetting, ZOOM_NORMAL);
				}
				pStart.X = (int)(pStart.X * wX);
				pStart.Y = (int)(pStart.Y * wY);
				pEnd.X   = (int)(pEnd.X * wX);
				pEnd.Y   = (int)(pEnd.Y * wY);

				checkPoint();

				// CheckBoxOnGraphic receives the bitmap, the scale factors and the dragged
				// rectangle in image pixels; a null list returns without adding controls or
				// refreshing.
				checkBoxInfo = new CheckBoxOnGraphic((Bitmap)pictureBox1.Image, wX, wY);
				boxInfoList = checkBoxInfo.getList(new CheckBoxInfo(pStart.X, pStart.Y, pEnd.X, pEnd.Y));
				if (boxInfoList == null)
					return;

				foreach (CheckBoxInfo cbox in boxInfoList) {
					// Each found box is mapped back to control coordinates with a truncated start,
					// and its size is rounded half up and widened by 2 px. E.g. a box from 400 to
					// 440 with wX 4 gives width (int)(10 + 0.5) + 2 = 12.
					Point ptCheckBox = new Point((int)(cbox.StartX / wX), (int)(cbox.StartY / wY));
					Size szCheckBox = new Size((int)(((cbox.EndX - cbox.StartX) / wX) + 0.5) + 2,
											   (int)(((cbox.EndY - cbox.StartY) / wY) + 0.5) + 2);

					if (iZoomSetting != ZOOM_NORMAL) {
						ptCheckBox.X  = CalcZoom(ptCheckBox.X,  ZOOM_NORMAL, iZoomSetting);
						ptCheckBox.Y  = CalcZoom(ptCheckBox.Y,  ZOOM_NORMAL, iZoomSetting);
						szCheckBox.Width  = CalcZoom(szCheckBox.Width,  ZOOM_NORMAL, iZoomSetting);
						szCheckBox.Height = CalcZoom(szCheckBox.Height, ZOOM_NORMAL, iZoomSetting);
					}

					// Boxes that are already registered are skipped, so dragging over the same
					// area twice does not duplicate checkboxes. They are compared in control coordinates.
					if (!isResiteredCheckBoxList(new CheckBoxInfo(ptCheckBox.X, ptCheckBox.Y, ptCheckBox.X + szCheckBox.Width - 1, ptCheckBox.Y + szCheckBox.Height - 1))) {
						CustomCheckbox checkBox = new CustomCheckbox();

						checkBox.MouseClick += new System.Windows.Forms.MouseEventHandler(ControlSelect_MouseClick);
						checkBox.OnCopyControl+=new EventHandler(選択コントロールの複製VToolStripMenuItem_Click);

						pictureBox1.Controls.Add(checkBox);
						pictureBox1.Controls.SetChildIndex(checkBox, 0);

						checkBox.Location  = ptCheckBox;
						checkBox.Size = szCheckBox;

						checkBox.Invalidate();

						// ParentBounds is set only after the control has been added, positioned
						// and sized.
						checkBox.ParentBounds = GetEditBounds();
					}
				}

				pictureBox1.Refresh();
			} else if (bSelectMode) {
				// コントロール選択モードのマウスのドラッグ終了。
				pEnd = e.Location;
				// A selection drag ends the mode entirely: flag, toolbar button, menu check,
				// cursor and status text are all reset, even when the drag is empty.
				bSelectMode = false;
				Cursor.Clip = System.Drawing.Rectangle.Empty;

				gIsControlSelectMode = false;
				toolStripButtonControlArea.Checked = false;
				コントロールの選択ToolStripMenuItem.Checked = false;

				pictureBox1.Cursor = Cursors.Default;
				toolStripStatusLabel1.Text = "";

				if (pEnd.X == pStart.X || pEnd.Y == pStart.Y) {
					return;
				}

				int swapX, swapY;
				// The corners are swapped so that pStart is top-left and pEnd bottom-right
				// whatever the drag direction; the containment tests below depend on this.
				if (pStart.X > pEnd.X) {
					swapX = pStart.X; pStart.X = pEnd.X; pEnd.X = swapX;
				}
				if (pStart.Y > pEnd.Y) {
					swapY = pStart.Y; pStart.Y = pEnd.Y; pEnd.Y = swapY;
				}

				// コントロール選択のコントロールがあれば解除。
				gFocusControl = null;
				// The previous focus, including frm10's copy, and the previous multi-selection are
				// dropped before the new set is built.
				frm10.FocusControl = null;
                gDCUnit.RemoveAll();

				// 選択範囲内にあるコントロールがあればフォーカスを設定。
				for ( int itr = 0 ; itr < pictureBox1.Controls.Count ; itr++ ) {
					// Only controls lying wholly inside the rectangle count, compared in control
					// coordinates; the first such child in Controls order receives focus.
					if (pictureBox1.Controls[itr].Top  >= pStart.Y && pictureBox1.Controls[itr].Left  >= pStart.X &&
						pictureBox1.Controls[itr].Bottom <= pEnd.Y && pictureBox1.Controls[itr].Right <= pEnd.X &&
						gDCUnit.IsEmpty()) {
						pictureBox1.Controls[itr].Focus();
						break;
					}
				}

				// Every wholly contained child is then cast to DocControl and added to gDCUnit,
				// and circles get TransparentControl(true).
				for ( int itr = 0 ; itr < pictureBox1.Controls.Count ; itr++ ) {
					if (pictureBox1.Controls[itr].Top  >= pStart.Y && pictureBox1.Controls[itr].Left  >= pStart.X &&
						pictureBox1.Controls[itr].Bottom <= pEnd.Y && pictureBox1.Controls[itr].Right <= pEnd.X) {
						gDCUnit.Add((DocControl)pictureBox1.Controls[itr]);

						if (pictureBox1.Controls[itr] is CustomCircle) {
							((CustomCircle)pictureBox1.Controls[itr]).TransparentControl(true);
						}
					}
				}

				// The selection group receives the editable area once all its members are added.
				gDCUnit.ParentBounds = GetEditBounds();

				pictureBox1.Refresh();
			} else if (bBlockMode) {
				pictureBox1.Invalidate();
				// The wait cursor covers the probe loop and is reset to Default at the end of this
				// branch.
				pictureBox1.Cursor = Cursors.WaitCursor;

				// マウスのドラッグ終了。
				pEnd = e.Location;
				bBlockMode = false;
				Cursor.Clip = System.Drawing.Rectangle.Empty;

				// Block mode ends after one drag and has no size check: a drag without movement
				// leaves runLength 0, so no labels are made, but the old selection is still
				// cleared.
				gIsControlBlockMode = false;
				toolStripButtonControlBlock.Checked = false;

				float wX = pictureBox1.Image.Width  / ((float)pictureBox1.ClientSize.Width / iZoomSetting * 100f);
				float wY = pictureBox1.Image.Height / ((float)pictureBox1.ClientSize.Height / iZoomSetting * 100f);

				// マウス座標と画像の座標は異なるので座標合わせる。
				pStart.X = (int)(pStart.X * wX);
				pStart.Y = (int)(pStart.Y * wY);
				pEnd.X   = (int)(pEnd.X * wX);
				pEnd.Y   = (int)(pEnd.Y * wY);

				Point pStartNotChange = new Point(0, 0);
				Point pEndNotChange   = new Point(0, 0);
				Point clickSize = new Point(0, 0);
				int runLength = 0;
				int stepX = 0; int stepY = 0;

				// clickSize is half the drag's extent on each axis, which places the probes on the
				// centre line of the shorter side.
				clickSize.X = Math.Abs(pStart.X - pEnd.X) / 2;
				clickSize.Y = Math.Abs(pStart.Y - pEnd.Y) / 2;

				// pStartNotChange/pEndNotChange are the normalized top-left and bottom-right
				// corners; pStart/pEnd keep their drag order for the direction tests.
				if (pEnd.X > pStart.X) {
					pStartNotChange.X = pStart.X;
					pEndNotChange.X   = pEnd.X;
				} else {
					pStartNotChange.X = pEnd.X;
					pEndNotChange.X   = pStart.X;
				}
				if (pEnd.Y > pStart.Y) {
					pStartNotChange.Y = pStart.Y;
					pEndNotChange.Y   = pEnd.Y;
				} else {
					pStartNotChange.Y = pEnd.Y;
					pEndNotChange.Y   = pStart.Y;
				}

				// The longer side of the drag sets the run direction: stepX=1 for a row or stepY=1 for
				// a column, with runLength as its length.
				if (Math.Abs(pStart.X - pEnd.X) > Math.Abs(pStart.Y - pEnd.Y)) {
					// Zeroing the half-extent on the run axis makes probes start at the
					// rectangle's edge; later, clickSize.X == 0 marks a row run and clickSize.Y ==
					// 0 a column run.
					clickSize.X = 0;

					if (pEnd.X > pStart.X) {
						runLength = pEnd.X - pStart.X;
					} else {
						runLength = pStart.X - pEnd.X;
					}
					stepX = 1;
				} else {
					clickSize.Y = 0;

					if (pEnd.Y > pStart.Y) {
						runLength = pEnd.Y - pStart.Y;
					} else {
						runLength = pStart.Y - pEnd.Y;
					}
					stepY = 1;
				}

				// コントロール選択のコントロールがあれば解除。
				gFocusControl = null;
				frm10.FocusControl = null;
				gDCUnit.RemoveAll();

				Point firstLabelPoint = new Point(0, 0);
				Size firstLabelSize = new Size(0, 0);
				// Probes are 10 units apart along the run. E.g. a drag from (100,50) to (400,90)
				// gives clickSize (0,20), runLength 300 and stepX 1, so getBlockBox is called at x
				// = 100, 110, ... 390 on y = 70, for 30 probes.
				for ( int itr = 0 ; itr < runLength ; itr+=10 ) {
					Point pFirst;

					pFirst = new Point(pStartNotChange.X + clickSize.X + itr * stepX, pStartNotChange.Y + clickSize.Y + itr * stepY);

					Point pFirstNC;
					Point pEndNC;

					// Fresh copies of the corners are taken on each probe so that CalcZoom is
					// never applied to them twice.
					pFirstNC = pStartNotChange;
					pEndNC   = pEndNotChange;

					// マウス座標と画像の座標は異なるので座標合わせる。
					if (iZoomSetting != ZOOM_NORMAL) {
						pFirst.X    = CalcZoom(pFirst.X,    iZoomSetting, ZOOM_NORMAL);
						pFirst.Y    = CalcZoom(pFirst.Y,    iZoomSetting, ZOOM_NORMAL);
						pFirstNC.X  = CalcZoom(pFirstNC.X,  iZoomSetting, ZOOM_NORMAL);
						pFirstNC.Y  = CalcZoom(pFirstNC.Y,  iZoomSetting, ZOOM_NORMAL);
						pEndNC.X    = CalcZoom(pEndNC.X,    iZoomSetting, ZOOM_NORMAL);
						pEndNC.Y    = CalcZoom(pEndNC.Y,    iZoomSetting, ZOOM_NORMAL);
					}

					setUpInfo.priority = gTextPriorWidth;
					wolfTextBox.BMPWidth  = pictureBox1.Image.Width;
					wolfTextBox.BMPHeight = pictureBox1.Image.Height;

					// getBlockBox gets the same priority and image size setup as getBox in
					// MouseDown.
					BoxInfo boxInfo = wolfTextBox.getBlockBox(pFirst, setUpInfo);
					if (boxInfo != null) {
						// Only boxes lying inside the dragged rectangle are kept.
						if (boxInfo.Start.X >= pFirstNC.X && boxInfo.Start.Y >= pFirstNC.Y &&
							boxInfo.End.X   <= pEndNC.X   && boxInfo.End.Y   <= pEndNC.Y) {
							bool isRegister = true;

							// The same image-to-control conversion as in MouseDown, truncating and
							// adding 1.
							Point labelPoint = new Point((int)(boxInfo.Start.X / wX) + 1,
														 (int)(boxInfo.Start.Y / wY) + 1);

							Size labelSize = new Size((int)((boxInfo.End.X - boxInfo.Start.X) / wX) + 1,
													  (int)((boxInfo.End.Y - boxInfo.Start.Y) / wY) + 1);

							// The label is inset by 2 px on every side, so its size shrinks by 4;
							// a box under 10 px on either side after the inset, in unzoomed
							// control units, is not registered.
							labelPoint.X += 2;
							labelPoint.Y += 2;
							labelSize.Width  -= 4;
							labelSize.Height -= 4;

							if (labelSize.Width < 10 || labelSize.Height < 10) {
								isRegister = false;
							}

							if (iZoomSetting != ZOOM_NORMAL) {
								labelPoint.X  = CalcZoom(labelPoint.X,  ZOOM_NORMAL, iZoomSetting);
								labelPoint.Y  = CalcZoom(labelPoint.Y,  ZOOM_NORMAL, iZoomSetting);
								labelSize.Width  = CalcZoom(labelSize.Width,  ZOOM_NORMAL, iZoomSetting);
								labelSize.Height = CalcZoom(labelSize.Height, ZOOM_NORMAL, iZoomSetting);
							}

							// After the first label, later labels are aligned to it: a row run
							// copies its Y and a column run copies its X. A firstLabelPoint of
							// (0,0) means no label has been placed yet.
							if (firstLabelPoint.X != 0 || firstLabelPoint.Y != 0) {
								if (clickSize.X == 0) {
									labelPoint.Y = firstLabelPoint.Y;
								} else {
									labelPoint.X = firstLabelPoint.X;
								}
							}

							// Neighbouring probes often hit the same box, so a label is skipped
							// when its position along the run falls inside an existing selected
							// label's span on that axis, edges included. E.g. with a label at X
							// 100 and width 30, a new one at X 125 or 130 is skipped.
							if (isRegister) {
								foreach ( LabelText ldt in gDCUnit.Labels ) {
									if (clickSize.X == 0) {
										if (ldt.Location.X <= labelPoint.X && (ldt.Location.X + ldt.Size.Width) >= labelPoint.X) {
											isRegister = false;
											break;
										}
									}
									if (clickSize.Y == 0) {
										if (ldt.Location.Y <= labelPoint.Y && (ldt.Location.Y + ldt.Size.Height) >= labelPoint.Y) {
											isRegister = false;
											break;
										}
									}
								}
							}
							if (isRegister) {
								LabelText labelText1 = new LabelText();

								labelText1.MouseClick += new System.Windows.Forms.MouseEventHandler(ControlSelect_MouseClick);
								labelText1.OnCopyControl+=new EventHandler(選択コントロールの複製VToolStripMenuItem_Click);
								gLabelTextCount++;	// 連番発行。
								labelText1.ControlName = gLabelTextCount.ToString();

								if (csvList != null && csvList.Count > 0) {
									labelText1.CsvList = csvList[0] as string[];
									labelText1.CsvMode = true;
								}

								pictureBox1.Controls.Add(labelText1);
								pictureBox1.Controls.SetChildIndex(labelText1, 0);

								if (firstLabelPoint.X == 0 && firstLabelPoint.Y == 0) {
									firstLabelPoint = labelPoint;
								}
								labelText1.Location  = labelPoint;

								// Every label in the run takes the size of the first one
								// registered, not the size of its own box.
								if (firstLabelSize.Width == 0 && firstLabelSize.Height == 0) {
									firstLabelSize = labelSize;
								}
								labelText1.Size = firstLabelSize;

								labelText1.Zoom = iZoomSetting;

								labelText1.Select();

								labelText1.ParentBounds = GetEditBounds();

								// gDCUnit both becomes the new selection and is the list checked
								// for duplicates above.
								gDCUnit.Add(labelText1);
							}
						}
					}
				}

				if (gDCUnit.Count > 0) {
					// X軸方向のサイズが長い時にラベル並び替え。
					for (int i = 0 ; i < gDCUnit.Labels.Count - 1 ; i++) {
						LabelText ltMae = gDCUnit.Labels[i] as LabelText;

						for (int j = i + 1 ; j < gDCUnit.Labels.Count ; j++) {
							LabelText ltAto = gDCUnit.Labels[j] as LabelText;

							int posAto, posMae;
							if (Math.Abs(pStart.X - pEnd.X) > Math.Abs(pStart.Y - pEnd.Y)) {
								posAto  = ltAto.Location.X;
								posMae = ltMae.Location.X;
							} else {
								posAto  = ltAto.Location.Y;
								posMae = ltMae.Location.Y;
							}

							if (posAto < posMae) {
								gDCUnit.Labels.RemoveAt(j);
								gDCUnit.Labels.Insert(i, ltAto);
								ltMae = gDCUnit.Labels[i] as LabelText;

								continue;
							}
						}
					}

					// The group's editable area is set only once the order is final.
					gDCUnit.ParentBounds = GetEditBounds();
				}

				pictureBox1.Cursor = Cursors.Default;

				pictureBox1.Refresh();
			}
		}

		/// <summary>
		/// マウスポインタが白く塗られているかどうか。
		/// </summary>
		/// <param name="p">ポイント</param>
		/// <returns>白塗りなら、true</returns>
		private bool IsWhitePixel(Point p)
		{
			// A pixel counts as white only if R, G and B are all at least 128; e.g. (200,200,100)
			// is not white. The image must be a Bitmap and p must lie inside it, as GetPixel is
			// called directly.
			Color color = ((Bitmap)pictureBox1.Image).GetPixel(p.X, p.Y);

			// ちょっとでも何か色が着いていたらダメ。
			if (color.R < 128 || color.G < 128 || color.B < 128)
				return false;

			return true;
		}

		private void pictureBox1_Resize(object sender, System.EventArgs e)
		{
			// panel2 follows the picture box's size on every resize.
			panel2.Size = pictureBox1.Size;
		}

		private void CreateTemplateXML(string sFileName)
		{
			// The picture box's child controls are saved with sPTID through the three-argument
			// overload; the confirmation appears only after that call returns.
			CreateTemplateXML(sFileName, pictureBox1.Controls, sPTID);
			MessageBox.Show("保存しました", "BRILELIX");
		}
	}
}
