/*
 * Handles FormMain menu and print events. It turns the loaded two-port S-parameter rows into Y- or
 * A-parameter text files, writes the component chain as a circuit netlist, prints each page
 * through an off-screen bitmap, closes the S-parameter data, steps the zoom factor and saves the
 * design as XML. The handlers share state through SPlotFile, CArrayList, SmithGlobals and CFile
 * rather than through parameters. The converters read SPlotFile.SPara and CompleteData, which the
 * close handler empties. Save As fills CopyStaticClass from CArrayList and records the path in
 * CFile.CSmithChartFile, which the netlist header and the next Save As reuse.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing.Printing;
using System.Xml;
using System.Xml.Serialization;

namespace SmithChart
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        #region Form

        //For Y-Parameter-File
		private void menuItem19_Click(object sender, System.EventArgs e)
		{
			// Converts every SPara row into a two-port Y-parameter file in magnitude/angle form.
			// The normalize question appears only after the save dialog returns OK. Any answer but
			// Yes, including closing that dialog, writes values divided by Rref.
			System.Windows.Forms.SaveFileDialog FileDialog = new System.Windows.Forms.SaveFileDialog();
			
			FileDialog.Filter = "Y-Parameter-Files (*.Y2P)|*.Y2P|All Files (*.*)|*.*"; 
			//Dialog schließen wenn der Benutzer auf 'SAVE' geklickt hat 
			if(FileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				FrmNormalizeNotNormalize FileCreator = new FrmNormalizeNotNormalize();
				DialogResult result =FileCreator.ShowDialog();

                string s = FileDialog.FileName;
				FileInfo fInfo =new FileInfo(s);

                string FDsfn = FileDialog.FileName;
                StreamWriter writer = new StreamWriter(FDsfn);

                writer.WriteLine("! Y-Parameter");
                writer.WriteLine("! -----------");
                writer.WriteLine("! Converted from s-parameter-file " + fInfo.FullName);
                // The first two entries of SPlotFile.CompleteData are copied unchanged into the
                // header, after the lines written above.
                writer.WriteLine(SPlotFile.CompleteData[0]);
                writer.WriteLine(SPlotFile.CompleteData[1]);
                if (result ==DialogResult.Yes)
					writer.WriteLine("! Values normalized to "+ SPlotFile.Rref + " Ohm");
				else
					writer.WriteLine("! Values not normalized");
				writer.WriteLine("!");
				// FreqUnit is matched as a power-of-ten exponent: 0, 3, 6 and 9 select Hz, kHz,
				// MHz and GHz, and any other value writes no option line. The option line follows
				// the Touchstone form: unit, parameter letter, MA for magnitude/angle, then the
				// reference resistance.
				int unit = SPlotFile.FreqUnit;
				switch (unit)
				{
					case 0: writer.WriteLine("# Hz Y MA R "+SPlotFile.Rref+" Ohm");
						break;
					case 3: writer.WriteLine("# kHz Y MA R "+SPlotFile.Rref+" Ohm");
						break;
					case 6: writer.WriteLine("# MHz Y MA R "+SPlotFile.Rref+" Ohm");
						break;
					case 9: writer.WriteLine("#GHz Y MA R "+SPlotFile.Rref+" Ohm");
						break;
				}
				// Columns run Y11, Y21, Y12, Y22, the Touchstone order for two-port data, and the
				// format call below writes the values in that same order.
				writer.WriteLine("!          Y11        Y11       Y21        Y21       Y12       Y12       Y22       Y22");
				writer.WriteLine("!Freq      Mag        Ang       Mag        Ang       Mag       Ang       Mag       Ang");

				foreach (SPara entry in SPlotFile.SPara)
				{
					//Writing S-Paramters one by one
					CComplex s11 = new CComplex(entry.S11Real, entry.S11Imag);
					// S11 and S22 are built from the row's real and imaginary fields, while S12
					// and S21 are built with CComplex.cart from its magnitude and angle fields.
					CComplex s12 = CComplex.cart(entry.S12Mag, entry.S12Ang);
					CComplex s21 = CComplex.cart(entry.S21Mag, entry.S21Ang);
					CComplex s22 = new CComplex(entry.S22Real, entry.S22Imag);

					// These four lines turn normalized S into normalized Y, and all share the
					// denominator (1+S11)(1+S22)−S12·S21. Example: with every S zero the
					// denominator is 1, so Y11 = Y22 = 1 and Y12 = Y21 = 0.
					CComplex y11 = ((1 - s11)*(1 + s22) + s12*s21)/((1 + s11)*(1 + s22) - s12*s21);
					CComplex y12 = -2*s12/((1 + s11)*(1 + s22) - s12*s21);
					CComplex y21 = -2*s21/((1 + s11)*(1 + s22) - s12*s21);
					CComplex y22 = ((1 + s11)*(1 - s22) + s12*s21)/((1 + s11)*(1 + s22) - s12*s21);
					
					if (result !=DialogResult.Yes)
					{
						// Dividing by Rref turns normalized admittance into siemens: with Rref 50,
						// the Y11 of 1 above becomes 0.02.
						y11 = y11 / (SPlotFile.Rref) ;
						y12 = y12 / (SPlotFile.Rref) ;
						y21 = y21 / (SPlotFile.Rref) ;
						y22 = y22 / (SPlotFile.Rref) ;
					}

					double Y11Mag = CComplex.Abs(y11);
					// This expression converts a radian angle to degrees, e.g. π/2 gives 90.
					double Y11Ang = 360*CComplex.ang(y11)/(2 * System.Math.PI);

					double Y21Mag = CComplex.Abs(y21);
					double Y21Ang = 360*CComplex.ang(y21)/(2 * System.Math.PI);

					double Y12Mag = CComplex.Abs(y12);
					double Y12Ang = 360*CComplex.ang(y12)/(2 * System.Math.PI);

					double Y22Mag = CComplex.Abs(y22);
					double Y22Ang = 360*CComplex.ang(y22)/(2 * System.Math.PI);

					// CurrentCulture decides the decimal separator, so a culture using commas
					// writes commas. Frequency keeps three decimals and the other eight values
					// keep six.
					writer.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:0.000} {1:0.000000} {2:0.000000} {3:0.000000} {4:0.000000} {5:0.000000} " +
						"{6:0.000000} {7:0.000000} {8:0.000000}", 
						entry.Freq, Y11Mag, Y11Ang, Y21Mag, Y21Ang, Y12Mag, Y12Ang, Y22Mag, Y22Ang));
				}

				// Close flushes the file before the completion dialog is shown.
				writer.Close();
				
				FrmFileConversionComplete FCC = new FrmFileConversionComplete();
				FCC.ShowDialog();
			}
		}

        //For A-Parameter-File
		private void menuItem20_Click(object sender, System.EventArgs e)
		{
			// Same flow as the Y converter, but each row becomes the two-port A (chain) matrix.
			// The intermediate results are held in variables named z.
			System.Windows.Forms.SaveFileDialog FileDialog = new System.Windows.Forms.SaveFileDialog();
			
			FileDialog.Filter = "A-Parameter-Files (*.A2P)|*.A2P|All Files (*.*)|*.*"; 
			//Dialog schließen wenn der Benutzer auf 'SAVE' geklickt hat 
			if(FileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				FrmNormalizeNotNormalize FileCreator = new FrmNormalizeNotNormalize();
				DialogResult result =FileCreator.ShowDialog();

                string s = FileDialog.FileName;
				FileInfo fInfo =new FileInfo(s);

                string FDsfn = FileDialog.FileName;
                StreamWriter writer = new StreamWriter(FDsfn);

                writer.WriteLine("! A-Parameter");
                writer.WriteLine("! -----------");
                writer.WriteLine("! Converted from s-parameter-file " + fInfo.FullName);
                writer.WriteLine(SPlotFile.CompleteData[0]);
                writer.WriteLine(SPlotFile.CompleteData[1]);
                if (result ==DialogResult.Yes)
					writer.WriteLine("! Values normalized to "+ SPlotFile.Rref + " Ohm");
				else
					writer.WriteLine("! Values not normalized");
				writer.WriteLine("!");
				int unit = SPlotFile.FreqUnit;
				switch (unit)
				{
					case 0: writer.WriteLine("# Hz A MA R "+SPlotFile.Rref+" Ohm");
						break;
					case 3: writer.WriteLine("# kHz A MA R "+SPlotFile.Rref+" Ohm");
						break;
					case 6: writer.WriteLine("# MHz A MA R "+SPlotFile.Rref+" Ohm");
						break;
					case 9: writer.WriteLine("#GHz A MA R "+SPlotFile.Rref+" Ohm");
						break;
				}
				writer.WriteLine("!          A11        A11       A21        A21       A12       A12       A22       A22");
				writer.WriteLine("!Freq      Mag        Ang       Mag        Ang       Mag       Ang       Mag       Ang");

				foreach (SPara entry in SPlotFile.SPara)
				{
					//Writing S-Paramters one by one
					CComplex s11 = new CComplex(entry.S11Real, entry.S11Imag);
					CComplex s12 = CComplex.cart(entry.S12Mag, entry.S12Ang);
					CComplex s21 = CComplex.cart(entry.S21Mag, entry.S21Ang);
					CComplex s22 = new CComplex(entry.S22Real, entry.S22Imag);

					// hlp is the determinant S11·S22−S12·S21. Expanded, z11 =
					// ((1+S11)(1−S22)+S12·S21)/(2·S21), and z22 mirrors it. Only z12 and z21
					// depend on the reference, so only they are scaled below. Example: a matched
					// through (S11=S22=0, S12=S21=1) gives hlp=−1, z11=z22=1 and z12=z21=0.
					CComplex hlp  = s11*s22-s12*s21;
					CComplex z11 = (1 + s11 - s22 - hlp)/(2 * s21);
					CComplex z12 = (1 + s11 + s22 + hlp)/(2 * s21);
					CComplex z21 = (1 - s11 - s22 + hlp)/(2 * s21);
					CComplex z22 = (1 - s11 + s22 - hlp)/(2 * s21);
					
					if (result !=DialogResult.Yes)
					{
						// z12 is multiplied by Rref and z21 divided by it. With Rref 50, a
						// normalized 0.5 becomes 25 and a normalized 0.5 in z21 becomes 0.01.
						z12 = z12 * (SPlotFile.Rref) ;
						z21 = z21 / (SPlotFile.Rref) ;
					}

					double Z11Mag = CComplex.Abs(z11);
					double Z11Ang = 360*CComplex.ang(z11)/(2 * System.Math.PI);

					// The Z12 variables hold z21 and the Z21 variables hold z12. The written
					// columns therefore follow the header: z21 goes under A21 and z12 under A12.
					double Z12Mag = CComplex.Abs(z21);
					double Z12Ang = 360*CComplex.ang(z21)/(2 * System.Math.PI);

					double Z21Mag = CComplex.Abs(z12);
					double Z21Ang = 360*CComplex.ang(z12)/(2 * System.Math.PI);

					double Z22Mag = CComplex.Abs(z22);
					double Z22Ang = 360*CComplex.ang(z22)/(2 * System.Math.PI);

					writer.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:0.000} {1:0.000000} {2:0.000000} {3:0.000000} {4:0.000000} {5:0.000000} " +
						"{6:0.000000} {7:0.000000} {8:0.000000}", 
						entry.Freq, Z11Mag, Z11Ang, Z12Mag, Z12Ang, Z21Mag, Z21Ang, Z22Mag, Z22Ang));
				}

				writer.Close();
				
				FrmFileConversionComplete FCC = new FrmFileConversionComplete();
				FCC.ShowDialog();
			}
		}

        //For ADS-Netlist
        private void menuItemSaveNetlist_Click(object sender, EventArgs e) //ADS Netzliste
        {
            // Writes the component chain as a circuit file. Its DIM header declares FREQ in MHz,
            // IND in nH, CAP in pF and LNG in mm, and the values below are scaled to match. The
            // dialog is disposed whichever button was pressed.
            SaveFileDialog FileDialog = new SaveFileDialog();
            FileDialog.Filter = "Circuit (*.ckt)|*.ckt";
            FileDialog.RestoreDirectory = true;
            //Dialog close
            if (FileDialog.ShowDialog() == DialogResult.OK)
            {
                int i;

                // int_sonstig is the current chain node, starting at port node 1, and ground is
                // node 0. k is only ever reset to 0, so int_sonstig + k + 1 is always the next
                // node.
                int int_sonstig = 1;
                int k = 0;

                string s = FileDialog.FileName;
                FileInfo fInfo = new FileInfo(s);

                string FDsfn = FileDialog.FileName;
                StreamWriter outStream = new StreamWriter(FDsfn);

                outStream.WriteLine("! SMITH-CHART NETLIST GENERATOR VERSION 1.0"); //Introduction
                // CFile.CSmithChartFile holds the design path, which Save As below sets.
                outStream.WriteLine("! INPUT FILE: " + CFile.CSmithChartFile);
                outStream.WriteLine("! OUTPUT FILE: " + fInfo.FullName);
                // The embedded \r\n splits GLOBAL and the DIM settings onto two lines.
                outStream.WriteLine("GLOBAL\r\n DIM FREQ=1e6 RES=1e0 IND=1e-9 CAP=1e-12 LNG=1e-3 TIME=1e-12 COND=1e-0");
                outStream.WriteLine("! "); //Introduction end

                // With no components only the header is written, with no CKT, DEF2P or FREQ block.
                int count = CArrayList.Components.Count;

                if (count > 0)
                {
                    outStream.WriteLine("CKT");//CKT line

                    // Components are walked from the last stored to the first, so the last one
                    // sits at port node 1. Example with a type 4 at index 1 and a type 3 at index
                    // 0: IND 1 2, then CAP 2 0, then DEF2P 1 2.
                    for (i = (count - 1); i >= 0; i--)//Complete List
                    {
                        Element element = (Element)CArrayList.Components[i];//go

                        //Capacitor in series
                        if (element.Typ == 2)
                        {
                            //Caps
                            outStream.WriteLine(" CAP " + (int_sonstig) + " " + (int_sonstig + k + 1) + " C=" + element.Value * 1e12);
                            // Series branches connect node n to n+1 and then move the current node
                            // to n+1. The shunt branches further down connect n to ground 0 and
                            // leave the node unchanged.
                            int_sonstig = int_sonstig + k;
                            k = 0;
                            int_sonstig++;
                        }

                        //Lines in series
                        else if (element.Typ == 8)
                        {
                            //Need for the Length
                            Datapoint datapoint = (Datapoint)CArrayList.Datapoint[0];

                            double L;
                            // 2.99792458E08 m/s divided by the frequency of Datapoint[0] is the
                            // wavelength in metres. Multiplying by element.Value and 1000 gives
                            // millimetres for LNG=1e-3. Example: 1 GHz gives 0.2998 m, and a Value
                            // of 0.25 gives L ≈ 74.95. Only the first datapoint's frequency is
                            // used.
                            L = (2.99792458E08 / datapoint.Frequency) * element.Value * 1000;

                            // This series line writes the element's Alpha, while the other TLINP
                            // branches write A=0.
                            outStream.WriteLine(" TLINP " + (int_sonstig) + " " + (int_sonstig + k + 1) + " 0 Z=" + element.LineImp + " L=" + L + " K=" + element.Er + " A=" + element.Alpha + " F=0");

                            int_sonstig = int_sonstig + k;
                            k = 0;
                            int_sonstig++;
                        }
                        //Ohm in series
                        else if (element.Typ == 6)
                        {
                            outStream.WriteLine(" RES " + (int_sonstig) + " " + (int_sonstig + k + 1) + " R=" + element.Value);

                            int_sonstig = int_sonstig + k;
                            k = 0;
                            int_sonstig++;
                        }
                        //Induct in series
                        else if (element.Typ == 4)
                        {
                            outStream.WriteLine(" IND " + (int_sonstig) + " " + (int_sonstig + k + 1) + " L=" + element.Value * 1e9);

                            int_sonstig = int_sonstig + k;
                            k = 0;
                            int_sonstig++;
                        }

                        //Capacitor in parallel
                        else if (element.Typ == 3)
                        {
                            //Caps
                            outStream.WriteLine(" CAP " + (int_sonstig) + " 0 C=" + element.Value * 1e12);
                        }

                        //Lines in parallel (open end)
                        else if (element.Typ == 30)
                        {
                            //Need for the Length
                            Datapoint datapoint = (Datapoint)CArrayList.Datapoint[0];

                            double L;
                            L = (2.99792458E08 / datapoint.Frequency) * element.Value * 1000;

                            outStream.WriteLine(" TLINP " + (int_sonstig) + " 0 0 Z=" + element.LineImp + " L=" + L + " K=" + element.Er + " A=0 F=0");
                        }
                        else if (element.Typ == 9)
                        {
                            //Need for the Length
                            Datapoint datapoint = (Datapoint)CArrayList.Datapoint[0];

                            double L;
                            L = (2.99792458E08 / datapoint.Frequency) * element.Value * 1000;

                            // Type 9 ends on node count+2+i instead of ground. The chain never
                            // goes past node count+1, so this number lies beyond every chain node
                            // and differs for each index.
                            outStream.WriteLine(" TLINP " + (int_sonstig) + " " + (count + 2 + i) + " 0 Z=" + element.LineImp + " L=" + L + " K=" + element.Er + " A=0 F=0");
                        }
                        //Ohm in parallel
                        else if (element.Typ == 7)
                        {
                            outStream.WriteLine(" RES " + (int_sonstig) + " 0 R=" + element.Value);
                        }
                        //Induct in parallel
                        else if (element.Typ == 5)
                        {
                            outStream.WriteLine(" IND " + (int_sonstig) + " 0 L=" + element.Value * 1e9);
                        }

                        //Transformer =1:n
                        else if (element.Typ == 20)
                        {
                            // The transformer lists the next node before the current one, then
                            // advances the chain like a series element.
                            outStream.WriteLine(" TRF " + (int_sonstig + k + 1) + " " + (int_sonstig) + " 0 0 R1=0 N=" + element.Value);
                            int_sonstig = int_sonstig + k;
                            k = 0;
                            int_sonstig++;
                        }

                        //Serial Resistor Inductor Capacitor
                        else if (element.Typ == 12)
                        {
                            // SRLC ties the current node to ground, while PRLC below sits in
                            // series between n and n+1. Dividing by 1e-9 and 1e-12 scales the
                            // values to nH and pF, just as the multiplications above do.
                            outStream.WriteLine(" SRLC " + (int_sonstig) + " 0 R=" + element.RValueRLC + " L=" + element.LValueRLC / 1e-9 + " C=" + element.CValueRLC / 1e-12);
                        }

                        //Parallel Resistor Inductor Capacitor
                        else if (element.Typ == 13)
                        {
                            outStream.WriteLine(" PRLC " + (int_sonstig) + " " + (int_sonstig + k + 1) + " R=" + element.RValueRLC + " L=" + element.LValueRLC / 1e-9 + " C=" + element.CValueRLC / 1e-12);
                            int_sonstig = int_sonstig + k;
                            k = 0;
                            int_sonstig++;
                        }
                    }

                    //Port Options
                    outStream.WriteLine(" DEF2P 1 " + (int_sonstig) + " A ! A is actual passive Network");
                    outStream.WriteLine("!");
                    //Port Options End

                    //FREQ part
                    if (count > 0)
                    {
                        Datapoint datapoint = (Datapoint)CArrayList.Datapoint[0];

                        outStream.WriteLine("FREQ");
                        // Only the first datapoint's frequency is written, divided by 1e6 for MHz;
                        // for example, 2.4e9 becomes 2400.
                        outStream.WriteLine(" FIXED " + (datapoint.Frequency / 1e6));
                    }
                    //FREQ part END
                }
                outStream.Close();

            }

            FileDialog.Dispose();
        }

        //For printing
		private void printDocument1_PrintPage_1(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Mono hands every page the same Graphics, so a page's transform moves the next, and
			// libgdiplus places a printer's text in points, not in the page's 1/100 inch: each page
			// is drawn in those units on a 300 dpi bitmap of its own and printed from there.
			using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(e.PageBounds.Width * 3, e.PageBounds.Height * 3))
			{
				image.SetResolution(100, 100);
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image))
				{
					g.Clear(System.Drawing.Color.White);
					// The page rectangles are passed on unchanged. The threefold scale maps their
					// 1/100 inch units onto the bitmap, which is three pixels per unit in each
					// direction.
					g.ScaleTransform(3, 3);
					PrintPageEventArgs page = new PrintPageEventArgs(g, e.MarginBounds, e.PageBounds, e.PageSettings);
					ThePrintDocument_PrintPage(sender, page);
					// HasMorePages is copied back so the print loop calls this handler again for
					// the next page.
					e.HasMorePages = page.HasMorePages;
				}
				// Drawing into PageBounds shrinks the bitmap back to page size on the printer's
				// Graphics.
				e.Graphics.DrawImage(image, e.PageBounds);
			}
		}

		//For the Line Stretcher
		private void menuItem23_Click(object sender, System.EventArgs e)
		{
			// Opens the dialog modally, and nothing else happens after it closes.
			FrmSParameters frmSParameter = new FrmSParameters(22);
			frmSParameter.ShowDialog();
			return;
		}

		private void menuItemClose_Click(object sender, System.EventArgs e)
		{
			// RemoveRange(0, Count) empties each list in place, dropping only its items, so code
			// that holds the same list object sees it empty. The gain parameters, S-parameter rows
			// and stored text lines are all cleared this way, together with the open and existence
			// flags.
			int count = SGain.CGainParams.Count;
			SGain.CGainParams.RemoveRange(0, count);
			SPlotFile.SPlotFileOpen = false;
			CFile.SPlotFileOpen = false;
			CFile.BSmithChartFileOpen = false;
			SmithGlobals.SplotFileType=0;
			
			count = SPlotFile.SPara.Count;
			SPlotFile.SPara.RemoveRange(0, count);
			SPara.S11Exist = false;
			SPara.S12Exist = false;
			SPara.S21Exist = false;
			SPara.S22Exist = false;

			count = SPlotFile.CompleteData.Count;
			SPlotFile.CompleteData.RemoveRange(0, count);

			// The menu items are disabled only after the data has been emptied. Refresh then
			// redraws with the cleared graphs.
			menuItemClose.Enabled = false;
            menuItem15.Enabled = false;
            menuItem22.Enabled = false;
            menuItem20.Enabled = false;
            menuItem19.Enabled = false;
            menuItem18.Enabled = false;
            menuItemsConvertS2HParameterFile.Enabled = false;

			GainGraph.ClearGraph();
			ReturnLoss.ClearGraph();
			Refresh();
		}

		private void Form1_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
			// Application.Exit ends the message loop for every open form once the main form has
			// closed.
			Application.Exit ();
		}

		private void menuItemZoomOut_Click(object sender, System.EventArgs e)
		{
			// Halving has a floor of 0.125: from 1 the factor goes 0.5, 0.25, 0.125 and then stays
			// there. Halving powers of two is exact in floating point, so the == tests below
			// really hit 0.125 and 1; for example, 2 halved gives exactly 1.
			SmithGlobals.FZoomfactor=System.Math.Max(0.125,SmithGlobals.FZoomfactor/2);
			// Zooming out always leaves room to zoom in again, so those items are re-enabled.
			menuZoomIn.Enabled=true;
			buttonItem19.Enabled=true;
			if (SmithGlobals.FZoomfactor==0.125) 
			{
				buttonItem20.Enabled=false;
				menuItemZoomOut.Enabled=false;
			}
			else 
			{
				buttonItem20.Enabled=true;
				menuItemZoomOut.Enabled=true;
			}
			if (SmithGlobals.FZoomfactor==1) 
			{
				menuItemZoom11.Enabled=false;
				buttonItem21.Enabled=false;
			}
			else 
			{
				menuItemZoom11.Enabled=true;
				buttonItem21.Enabled=true;
			}
			Refresh();
		}

		private void menuItemZoom11_Click(object sender, System.EventArgs e)
		{
			SmithGlobals.FZoomfactor=1;
			buttonItem19.Enabled=true;
			buttonItem20.Enabled=true;
			menuZoomIn.Enabled=true;
			menuItemZoomOut.Enabled=true;

			// The factor was just set to 1, so this test takes the first branch and the 1:1 items
			// end up disabled.
			if (SmithGlobals.FZoomfactor==1) 
			{
				menuItemZoom11.Enabled=false;
				buttonItem21.Enabled=false;
			}
			else 
			{
				menuItemZoom11.Enabled=true;
				buttonItem21.Enabled=true;
			}
			Refresh();
		}
        #endregion // Form

        #region File
        //When 'Save as' is selected
        private void menuItemSaveAs_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog FileDialog = new SaveFileDialog();
			FileDialog.Filter = "Smith Chart XML-file (*.xmlsc)|*.xmlsc"; 
			FileDialog.RestoreDirectory = true;

			// The dialog starts from the current design path, which this method updates after a
			// successful save.
			FileDialog.FileName = CFile.CSmithChartFile;

			if (FileDialog.ShowDialog() == DialogResult.OK)
			{
				// Contains matches the extension text anywhere in the path, and only in these four
				// letter cases. Any other name writes nothing and shows no message.
				if (FileDialog.FileName.Contains(".xmlsc") || FileDialog.FileName.Contains(".XMLsc") || FileDialog.FileName.Contains(".xmlSC") || FileDialog.FileName.Contains(".XMLSc"))
				{
					//Writing Data to XML-File
					CopyStaticClass.CDatapoint = CArrayList.Datapoint;
					// The design object's fields are pointed at the current CArrayList collections
					// before serialization.
					CopyStaticClass.CComponent = CArrayList.Components;
					CopyStaticClass.CGainCirclesList = CArrayList.Gain;
					CopyStaticClass.CNoiseList = CArrayList.Noise;
					CopyStaticClass.CStabilityCircles = CArrayList.Stability;
					CopyStaticClass.QList = CArrayList.Q;
					CopyStaticClass.VSWRList = CArrayList.VSWR;

					//If Frequency-Sweep was done additionally
					if (CArrayList.SweepDatapoint.Count>0)
					{
						// Sweep parameters are set only when sweep points exist. Start and stop
						// come from the first and last sweep point, and the step comes from
						// SmithGlobals.
						CopyStaticClass.CSweepDatapoint = CArrayList.SweepDatapoint;

						//For Frequency-Sweep Parameters Startfrequency, Stepfrequency, Stopfrequency
						FrequencySweepParams SweepParameters = new FrequencySweepParams();
						Datapoint FirstDatapoint = new Datapoint();
						Datapoint LastDatapoint = new Datapoint();

						//Get Parameters from Sweep Datapoints
						FirstDatapoint=(Datapoint)CArrayList.SweepDatapoint[0];
                        // Sweeptype is set only for the values 1 and 2. Any other value leaves
                        // whatever FrequencySweepParams gave it on construction.
                        if (SmithGlobals.FrequencySweep == 1)
                        {
                            SweepParameters.Sweeptype = 1;
                        }
                        else if (SmithGlobals.FrequencySweep == 2)
                        {
                            SweepParameters.Sweeptype = 2;
                        }
                        SweepParameters.StartFrequency = Convert.ToDouble(FirstDatapoint.Frequency);
                        LastDatapoint = (Datapoint)CArrayList.SweepDatapoint[CArrayList.SweepDatapoint.Count - 1];
                        SweepParameters.StopFrequency = Convert.ToDouble(LastDatapoint.Frequency);
                        SweepParameters.StepFrequency = SmithGlobals.FrequencySweepStep;

						//Transfer Sweep Sweep Parameters to Design.....
						CopyStaticClass.CSweepDatapointParameters = SweepParameters;
					}

					// The path is stored before writing, so the netlist header and the next Save
					// As use this name.
					CFile.CSmithChartFile = FileDialog.FileName;
					
					// XmlSerializer writes the design as UTF-8 using the CSmithChartDesign type.
					// Only after the writer closes is the design marked open and SC redrawn.
					XmlTextWriter myXmlTextWriter = new XmlTextWriter(FileDialog.FileName, System.Text.Encoding.UTF8);
					XmlSerializer myXmlSerializer =	new XmlSerializer(typeof(CSmithChartDesign));
					myXmlSerializer.Serialize(myXmlTextWriter, CopyStaticClass);
					myXmlTextWriter.Close();

					CFile.BSmithChartFileOpen = true;
					
					SC.Refresh();
				}
			}

		}

        
        #endregion // File

        #region Help
        //If Help-Button is clicked
        private void menuItemHelpSmith_Click(object sender, System.EventArgs e)
		{
            //Call the Helptext-File
            Help.ShowHelp(this,
                "Help V" + Smith_Chart.Settings.Default.SmithVersion + ".chm");
        }

        #endregion  // Help

    }

}
