/*
 * Checks the recording output: XML built straight from hand-made annotations, the wave file made
 * from captured sound, the case without a capture device, and a whole two-slide recording driven
 * through the window. The base class Fenster supplies Form, ordner and the helpers Klick, Ziehen
 * and Gespeichert.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using java.util;
using Xunit;

namespace eLearning.Tests
{
	public class AufnahmeTests : Fenster
	{
		/// <summary>
		/// Today at 10:00; every time in these tests is an offset from it, and it serves as the
		/// slide start passed to setMedia.
		/// </summary>
		private static readonly DateTime beginn = DateTime.Today.AddHours(10);

		/// <summary>
		/// Points come in triples of milliseconds after beginn, x and y: 1000, 10, 10 puts (10, 10)
		/// one second in.
		/// </summary>
		private static Annotation Neu(string type, Pen pen, params int[] sekundenXY)
		{
			// Without a pen only the type is set, as for the laser pointer.
			Annotation annotation = pen == null ? new Annotation(type) : new Annotation(type, pen);
			for (int i = 0; i < sekundenXY.Length; i += 3)
				annotation.addPoint(sekundenXY[i + 1], sekundenXY[i + 2], beginn.AddMilliseconds(sekundenXY[i]));
			return annotation;
		}

		private static Vector Liste(params object[] elemente)
		{
			Vector vector = new Vector();
			foreach (object element in elemente)
				vector.addElement(element);
			return vector;
		}

		private XmlDocument Lesen()
		{
			XmlDocument doc = new XmlDocument();
			// The file is named after today's date as yyyyMMdd.
			doc.Load(Path.Combine(ordner, DateTime.Now.ToString("yyyyMMdd") + ".xml"));
			return doc;
		}

		[Theory]
		[InlineData("abcdefabcdef.wav")]
		[InlineData("")]
		public void XmlHoldsTheSlideAndItsAnnotationsInTimeOrder(string audio)
		{
			Annotationen laser = new Annotationen();
			laser.addAnnotation(Neu("Laserpointer", null, 1000, 10, 10, 1500, 20, 20));
			Annotationen andere = new Annotationen();
			// Alpha 51 gives 100 - 51*100/255 = 80 percent transparency; the colour 1, 2, 3 gives
			// #010203.
			andere.addAnnotation(Neu("Textmarker", new Pen(Color.FromArgb(51, 1, 2, 3)), 500, 5, 6, 700, 50, 60));
			// Alpha 153 gives 100 - 15300/255 = 40.
			andere.addAnnotation(Neu("Linie", new Pen(Color.FromArgb(153, Color.Red), 3), 2000, 1, 2, 2250, 3, 4));
			Annotation box = Neu("Textbox", new Pen(Color.Red), 3000, 5, 5, 4000, 100, 40, 5000, 50, 50);
			box.setLines(new[] {"a", "b"});
			// The size 10.5 is expected as 11.
			box.setFont(new Font(FontFamily.GenericSansSerif, 10.5f, FontStyle.Bold));
			box.setUmrandet(true);
			box.setAusgefuellt(true);
			box.setBrush(new SolidBrush(Color.Black));
			andere.addAnnotation(box);
			Metadaten meta = new Metadaten();
			meta.setSpeaker("Ada");

			XmlSchnittstelle xml = new XmlSchnittstelle(Form, 800, 600);
			xml.setMetaData(meta);
			// The slide lasts from beginn until ten seconds later, expected as duration 10000.
			xml.setMedia(Liste("abcdefabcdef.png", "abcdefabcdef_snapshot.png"), Liste(beginn, beginn.AddSeconds(10)),
				audio, "http://example.org/", new Vector());
			xml.setAnnotationen(laser, andere);
			xml.saveToFile(ordner);

			XmlDocument doc = Lesen();
			Assert.Equal("Ada", doc.SelectSingleNode("//metadata/presentation/speaker/name").InnerText);
			XmlElement folie = (XmlElement)doc.SelectSingleNode("//slide");
			Assert.Equal("abcdefabcdef", folie.GetAttribute("id"));
			Assert.Equal("10000", folie.GetAttribute("duration"));
			Assert.Equal("800", folie.GetAttribute("canvaswidth"));
			string[] medien = folie["media"].ChildNodes.Cast<XmlElement>().Select(e => e.Name + "=" + e.GetAttribute("filename") + e.GetAttribute("url")).ToArray();
			// An audio element, when present, stands between the picture and the snapshot.
			string[] erwartet = audio == ""
				? new[] {"picture=abcdefabcdef.png", "snapshot=abcdefabcdef_snapshot.png", "link=http://example.org/"}
				: new[] {"picture=abcdefabcdef.png", "audio=" + audio, "snapshot=abcdefabcdef_snapshot.png", "link=http://example.org/"};
			Assert.Equal(erwartet, medien);

			XmlElement[] marken = folie["annotation"].ChildNodes.Cast<XmlElement>().ToArray();
			// Elements come in time order across both lists: the Textmarker at 500 ms, written as
			// rectangle, then the laser at 1000, the line at 2000 and the box at 3000.
			Assert.Equal(new[] {"rectangle", "laserpointer", "freehand", "text"}, marken.Select(e => e.Name).ToArray());
			Assert.Equal("#010203", marken[0].GetAttribute("color"));
			Assert.Equal("80", marken[0].GetAttribute("transparency"));
			Assert.Equal("500", marken[0].GetAttribute("timestamp"));
			// 500 ms after beginn, lasting 700 - 500 = 200.
			Assert.Equal("200", marken[0].GetAttribute("duration"));
			// The laser's second point, at 1500, is 500 ms after its first.
			Assert.Equal("500", marken[1]["location"].NextSibling.Attributes["offset"].Value);
			Assert.Equal("#ff0000", marken[2].GetAttribute("color"));
			Assert.Equal("40", marken[2].GetAttribute("transparency"));
			Assert.Equal("3", marken[2].GetAttribute("diameter"));
			Assert.Equal("framed_filled", marken[3].GetAttribute("type"));
			Assert.Equal("bold", marken[3].GetAttribute("fontstyle"));
			Assert.Equal("11", marken[3].GetAttribute("fontsize"));
			Assert.Equal("0", marken[3].GetAttribute("transparency"));
			Assert.Equal("#000000", marken[3].GetAttribute("textcolor"));
			Assert.Equal("100", marken[3].GetAttribute("width"));
			Assert.Equal("50", marken[3].GetAttribute("connectx"));
			Assert.Equal(2, marken[3].GetElementsByTagName("line").Count);
		}

		[Fact]
		public void SoundIsWrittenAsPcmWaveWithTheCapturedBytes()
		{
			byte[] eingang = Enumerable.Range(0, 200000).Select(i => (byte)(i * 7)).ToArray();
			string quelle = Path.Combine(ordner, "mikrofon.raw");
			File.WriteAllBytes(quelle, eingang);
			// Makes the capture device read this file; it is cleared in finally so later tests
			// find no device.
			Environment.SetEnvironmentVariable("WEBPRESENTER_SOUND_FILE", quelle);
			try
			{
				SoundSchnittstelle sound = new SoundSchnittstelle(Form);
				Assert.False(sound.isNoSound());
				sound.startRecording();
				// About 300 ms at 44100 bytes per second, roughly 13000 bytes.
				System.Threading.Thread.Sleep(300);
				sound.stopRecording(Path.Combine(ordner, "folie.wav"));
			}
			finally
			{
				Environment.SetEnvironmentVariable("WEBPRESENTER_SOUND_FILE", null);
			}

			byte[] wav = File.ReadAllBytes(Path.Combine(ordner, "folie.wav"));
			// In the 44-byte header, offset 40 holds the data size.
			int daten = BitConverter.ToInt32(wav, 40);
			Assert.Equal("RIFF", Encoding.ASCII.GetString(wav, 0, 4));
			Assert.Equal(wav.Length - 8, BitConverter.ToInt32(wav, 4));
			Assert.Equal("WAVEfmt ", Encoding.ASCII.GetString(wav, 8, 8));
			// Format 1 is PCM; 22050 samples per second at 16 bits give the byte rate 44100
			// checked below, so one channel.
			Assert.Equal(1, BitConverter.ToInt16(wav, 20));
			Assert.Equal(22050, BitConverter.ToInt32(wav, 24));
			Assert.Equal(44100, BitConverter.ToInt32(wav, 28));
			Assert.Equal(16, BitConverter.ToInt16(wav, 34));
			Assert.Equal("data", Encoding.ASCII.GetString(wav, 36, 4));
			Assert.Equal(wav.Length - 44, daten);
			// Between a fifth of a second and one second of bytes, leaving room for timing.
			Assert.InRange(daten, 44100 / 5, 44100);
			// The data is the source file's bytes from its start, unchanged.
			Assert.Equal(eingang.Take(daten), wav.Skip(44));
		}

		[Fact]
		public void WithoutCaptureDeviceThereIsNoSoundAndNoWaveFile()
		{
			// No WEBPRESENTER_SOUND_FILE is set here, so the capture device cannot be made.
			SoundSchnittstelle sound = new SoundSchnittstelle(Form);
			Assert.True(sound.isNoSound());
			sound.startRecording();
			sound.stopRecording(Path.Combine(ordner, "folie.wav"));
			Assert.False(File.Exists(Path.Combine(ordner, "folie.wav")));
		}

		[Fact]
		public void RecordingWritesEachSlideWithItsPicturesAndAnnotations()
		{
			Metadaten meta = new Metadaten();
			meta.setCompany("Firma");
			// Starts without the folder and metadata dialogs.
			Form.aufnahmeStarten(ordner, meta);
			Klick("buttonZeichnen");
			Ziehen(100, 100, 200, 150, 300, 100);
			Klick("buttonFolie");
			// Moving to the next slide left no stored annotations.
			Assert.Equal(0, Gespeichert().getSize());
			Ziehen(100, 300, 200, 350, 300, 300);
			Klick("buttonStopp");

			XmlDocument doc = Lesen();
			Assert.Equal("Firma", doc.SelectSingleNode("//company").InnerText);
			XmlNodeList folien = doc.GetElementsByTagName("slide");
			Assert.Equal(2, folien.Count);
			foreach (XmlElement folie in folien)
			{
				Assert.True(File.Exists(Path.Combine(ordner, folie["media"]["picture"].GetAttribute("filename"))));
				Assert.True(File.Exists(Path.Combine(ordner, folie["media"]["snapshot"].GetAttribute("filename"))));
				// No audio, because no capture device is set.
				Assert.Null(folie["media"]["audio"]);
				// Each slide holds only its own line.
				Assert.Single(folie["annotation"].GetElementsByTagName("freehand").Cast<XmlNode>());
			}
			Assert.NotEqual(((XmlElement)folien[0]).GetAttribute("id"), ((XmlElement)folien[1]).GetAttribute("id"));
			XmlElement erste = ((XmlElement)folien[0])["media"];
			using (Bitmap bild = new Bitmap(Path.Combine(ordner, erste["picture"].GetAttribute("filename"))))
			using (Bitmap snapshot = new Bitmap(Path.Combine(ordner, erste["snapshot"].GetAttribute("filename"))))
			{
				// (200, 150) lies on the first drag: blank in the slide's opening picture, drawn
				// over in the snapshot.
				Assert.Equal(Color.White.ToArgb(), bild.GetPixel(200, 150).ToArgb());
				Assert.NotEqual(Color.White.ToArgb(), snapshot.GetPixel(200, 150).ToArgb());
			}
		}
	}
}
