/*
 * Runs the converter's entry point on a temporary folder of KML files, then checks that each file
 * gets a .trip file beside it: the document name first, then one numbered GGLE line per placemark.
 */
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

namespace mdKml2Trip.Tests
{
	public class ConversionTest
	{
		[Fact]
		public void WritesTripBesideEachKml()
		{
			var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			// Coordinates are written longitude first; the second placemark sits inside a Folder,
			// with whitespace around its coordinates.
			File.WriteAllText(Path.Combine(dir, "walk.kml"),
				"<kml><Document><name>Coast Walk</name>\n" +
				"<Placemark><name>Harbour</name><Point><coordinates>-3.5,50.25,0</coordinates></Point></Placemark>\n" +
				"<Folder><name>Day two</name><Placemark><name>Pier</name><Point><coordinates>\n\t-0.25,-12.75\n</coordinates></Point></Placemark></Folder>\n" +
				"</Document></kml>");
			File.WriteAllText(Path.Combine(dir, "sub", "east.kml"),
				"<kml><Document><name>East</name><Placemark><name>Tower</name><Point><coordinates>151.2,-33.85,10</coordinates></Point></Placemark></Document></kml>");
			// A document with no placemarks should yield a trip file holding only its name.
			File.WriteAllText(Path.Combine(dir, "none.kml"), "<kml><Document><name>No Stops</name></Document></kml>");
			var before = Directory.GetCurrentDirectory();
			var culture = Thread.CurrentThread.CurrentCulture;
			Directory.SetCurrentDirectory(dir);
			// German culture uses decimal commas, so the expected output shows the formatting does
			// not depend on the culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			Assembly.Load("mdKml2Trip").EntryPoint.Invoke(null, null);
			Thread.CurrentThread.CurrentCulture = culture;
			Directory.SetCurrentDirectory(before);

			// Longitude -3.5 gives W00330.000, since 0.5 degrees is 30 minutes; latitude 50.25
			// gives N5015.000.
			Assert.Equal(new[] { "Coast Walk", "GGLE,,001,N5015.000,W00330.000,Harbour", "GGLE,,002,S1245.000,W00015.000,Pier" },
				File.ReadAllLines(Path.Combine(dir, "walk.trip")));
			Assert.Equal(new[] { "East", "GGLE,,001,S3351.000,E15112.000,Tower" },
				File.ReadAllLines(Path.Combine(dir, "sub", "east.trip")));
			Assert.Equal(new[] { "No Stops" }, File.ReadAllLines(Path.Combine(dir, "none.trip")));
			Directory.Delete(dir, true);
		}
	}
}
