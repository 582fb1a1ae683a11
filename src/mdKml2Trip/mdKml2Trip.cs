/*
 * Converts each .kml file under the working directory, subfolders included, into a sibling .trip
 * text file. Each file is read whole; the first <name> text becomes the header, then every
 * Placemark's name and first longitude,latitude pair become one numbered GGLE line in degrees and
 * decimal minutes.
 */
using System;
using Microsoft.VisualBasic;
using System.IO;
using System.Globalization;
using Microsoft.VisualBasic.FileIO;

namespace mdKml2Trip
{
	static class mdKml2Trip
	{
		[STAThread]
		public static void Main()
		{
			int x ;
			int n;
			int t;
			string Src;
			string tLongitude;
			string tLatitude;
			string tName;
			StreamReader MyFile;
			StreamWriter TripFile;
            var cDir = Directory.GetCurrentDirectory();
            var foundFiles = Microsoft.VisualBasic.FileIO.FileSystem.GetFiles(cDir, Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "*.kml") ;
            foreach (string aFile in foundFiles)
				{
					MyFile = File.OpenText(aFile);
					Src = MyFile.ReadToEnd();
					MyFile.Close();

                    // Cutting the last three characters turns "a.kml" into "a.trip"; an existing
                    // file is overwritten.
                    TripFile = File.CreateText(aFile.Substring(0,aFile.Length-3) + "trip");
				try
					{
                    n = Src.IndexOf("<name>") + 6;
					TripFile.WriteLine(Src.Substring(n,Src.IndexOf("<",n) - n));
					t = 0;
					n = Src.IndexOf("<Placemark>");
					while(n >= 0)
						{
							// Src is cut past the current name so the next IndexOf("<Placemark>")
							// finds the following placemark, and the loop ends once none remain.
							Src = Src.Substring(Src.IndexOf("<name>",n) + 6).Trim();
							tName = Src.Substring(0,Src.IndexOf("</name>"));
							Src = Src.Substring(Src.IndexOf("<coordinates>") + 13).Trim();
							tLongitude = Src.Substring(0,Src.IndexOf(","));
							
							// Example: -122.5 gives x = -122 and minutes 60 × 0.5 = 30, written
							// "W12230.000".
							x = (int) Conversion.Fix(Conversion.Val(tLongitude)) ;
							if(Conversion.Val(tLongitude) >= 0)
								{
									tLongitude = string.Format(CultureInfo.InvariantCulture, "E{0:000}{1:00.000}", Math.Abs(x),60 * Math.Abs(Conversion.Val(tLongitude) - x)) ;
                                }
							else
								{
                                    tLongitude = string.Format(CultureInfo.InvariantCulture, "W{0:000}{1:00.000}", Math.Abs(x),60 * Math.Abs(Conversion.Val(tLongitude) - x)) ;
                                }
							
							// Val reads only the leading number of the rest of Src, so altitude
							// after the next comma is ignored.
							tLatitude = Src.Substring(Src.IndexOf(",") + 1);
							
							x = (int) Conversion.Fix(Conversion.Val(tLatitude)) ;
							if(Conversion.Val(tLatitude) >= 0)
								{
									tLatitude = string.Format(CultureInfo.InvariantCulture, "N{0:00}{1:00.000}", Math.Abs(x), 60 * Math.Abs(Conversion.Val(tLatitude) - x)) ;
                                }
							else
								{
									tLatitude = string.Format(CultureInfo.InvariantCulture, "S{0:00}{1:00.000}", Math.Abs(x), 60 * Math.Abs(Conversion.Val(tLatitude) - x)) ;
								}
							
							t = t + 1;
							TripFile.WriteLine("GGLE,," + Strings.Format(t,"000") + "," + tLatitude + "," + tLongitude + "," + tName);
							
							n = Src.IndexOf("<Placemark>");
						}
					
					}
				finally
					{
					// If a missing tag makes Substring throw, the output is still closed, but the
					// exception stops the remaining files.
					TripFile.Close();
					}
				}
		}
	}
}
