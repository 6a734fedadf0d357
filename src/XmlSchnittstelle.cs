/*
 * Builds the lecture XML for a recorded presentation in memory and writes it to disk. The
 * constructor loads a skeleton with one topic element. setMedia then appends a slide with its
 * media to the last topic and records the slide's start time in firstTime. setAnnotationen merges
 * two annotation lists by start time into an annotation element under the last slide, and
 * writeAnnotation turns each annotation into a laserpointer, rectangle, text or freehand element,
 * with times relative to firstTime. setMetaData inserts a metadata block before the first slide,
 * and saveToFile writes out the whole document, so setMedia must run for a slide before its
 * annotations are added.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using System.Xml;
using java.util; 
using System.Windows.Forms;

namespace eLearning {

    public partial class XmlSchnittstelle {
        /// <summary>
        /// All methods edit this one document in place, and nothing reaches disk until saveToFile.
        /// </summary>
        private XmlDocument doc;
        /// <summary>
        /// Start time of the most recent slide; every annotation timestamp is given in milliseconds
        /// after it.
        /// </summary>
        private System.DateTime firstTime;
        /// <summary>
        /// Canvas sizes are kept as decimal strings because they are only ever written as
        /// attributes on each slide.
        /// </summary>
        private string canvasheight; 
        private string canvaswidth;
        private WebPresenter form1;

        /**
         * Erstellt ein neues XmlSchnittstelle-Dokument
         */
        public XmlSchnittstelle(WebPresenter form1, int canvaswidth, int canvasheight) {
            this.form1 = form1;
            // Appending the int to an empty buffer gives its decimal text, e.g. 800 becomes "800".
            this.canvasheight = new java.lang.StringBuffer().append("").append(canvasheight).ToString();
            this.canvaswidth = new java.lang.StringBuffer().append("").append(canvaswidth).ToString();
            try {
                doc = new XmlDocument();
                // The skeleton has a namespaced root and one empty topic element. setMedia and
                // setMetaData find elements by tag name, so the topic element name must stay as it
                // is.
                String initXML = "<?xml version='1.0' encoding='ISO-8859-1'?>" +
                        "<bradatra:lecture " + "xmlns:bradatra='http://www.lectures.example' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' " +
                        "xsi:SchemaLocation='http://www.lectures.example bradatra.xsd'>" +
                        "  <topic>" +
                        "  </topic>" +
                        "</bradatra:lecture>";
                doc.LoadXml(initXML);
            }
            catch (XmlException xmlEx) {
                // A load failure is only reported in a message box, and construction still
                // completes.
                MessageBox.Show(xmlEx.ToString(),"Fehler bei XML-Erstellung");
            }
        }

        [JavaFlags(0x4)]
        public virtual void setMetaData(eLearning.Metadaten meta) {
            XmlNodeList tempList = doc.GetElementsByTagName("topic");
            XmlElement topic;
            // This looks up the first slide in the whole document. With no slide yet, the
            // XmlNodeList indexer yields null and InsertBefore then appends the metadata at the
            // end of the topic.
            XmlElement slide = (XmlElement)doc.GetElementsByTagName("slide")[0];
            XmlElement metaNode = doc.CreateElement("metadata");
            XmlElement presentationNode = doc.CreateElement("presentation");
            XmlElement speakerNode = doc.CreateElement("speaker");
            XmlElement nameNode = doc.CreateElement("name");
            XmlElement companyNode = doc.CreateElement("company");
            XmlElement emailNode = doc.CreateElement("email");
            XmlElement siteNode = doc.CreateElement("site");
            XmlElement dateNode = doc.CreateElement("date");
            nameNode.AppendChild(doc.CreateTextNode(meta.getSpeaker()));
            companyNode.AppendChild(doc.CreateTextNode(meta.getCompany()));
            emailNode.AppendChild(doc.CreateTextNode(meta.getEmail()));
            siteNode.AppendChild(doc.CreateTextNode(meta.getPresentationSite()));
            dateNode.AppendChild(doc.CreateTextNode(meta.getPresentationDate()));
            // The resulting structure is metadata > presentation > (speaker > name, company,
            // email), site, date.
            speakerNode.AppendChild(nameNode);
            speakerNode.AppendChild(companyNode);
            speakerNode.AppendChild(emailNode);
            presentationNode.AppendChild(speakerNode);
            presentationNode.AppendChild(siteNode);
            presentationNode.AppendChild(dateNode);
            metaNode.AppendChild(presentationNode);
            // The same metaNode is passed for every topic; the shown code creates only one topic,
            // so it is inserted once.
            for (int i = 0; i < tempList.Count; i++) {
                topic = (XmlElement)tempList[i];
                topic.InsertBefore(metaNode, slide);
            }
        }

        [JavaFlags(0x4)]
        public virtual void setMedia(Vector picture, Vector time, string audio, string url,
            Vector frames) {
            XmlElement pic = doc.CreateElement("picture");
            XmlElement shot = doc.CreateElement("snapshot");
            XmlElement link = doc.CreateElement("link");
            XmlElement media = doc.CreateElement("media");
            XmlElement sheet = doc.CreateElement("slide");
            // New slides always go into the last topic element.
            int pos = doc.GetElementsByTagName("topic").Count;
            XmlElement node = (XmlElement)doc.GetElementsByTagName("topic")[pos - 1];
            // The id comes from the first picture path: drop the last four characters (such as
            // ".png"), then take twelve characters after the last backslash. Example:
            // "C:\img\abcdefghijklmn.png" gives "C:\img\abcdefghijklmn", then "abcdefghijkl". A
            // shorter file name makes Substring throw ArgumentOutOfRangeException.
            string id = ((string)picture.elementAt(0)).Substring(0, ((string)picture.elementAt(0)).Length - 4);
            sheet.SetAttribute("id", id.Substring(StringImpl.lastIndexOf(id, "\\") + 1, 12));
            DateTime von = (DateTime)time.firstElement();
            DateTime bis = (DateTime)time.lastElement();
            // Duration is the gap between the first and last time entries in milliseconds, e.g.
            // 10:00:00.000 to 10:00:05.250 gives "5250".
            sheet.SetAttribute("duration", new java.lang.StringBuffer().append("").append(
                    convertToMillis(bis) - convertToMillis(von)).ToString());
            sheet.SetAttribute("canvaswidth", canvaswidth);
            sheet.SetAttribute("canvasheight", canvasheight);
            // The first picture entry is the slide image and the last is the snapshot; with one
            // entry, both name the same file. Only the part after the last backslash is stored,
            // and a path with no backslash gives index -1 and so the whole string.
            String screen = (String)picture.firstElement();
            String snap = (String)picture.lastElement();
            pic.SetAttribute("filename", StringImpl.substring(screen,
                    StringImpl.lastIndexOf(screen, "\\") + 1,
                    StringImpl.length(screen)));
            shot.SetAttribute("filename", StringImpl.substring(snap,
                    StringImpl.lastIndexOf(snap, "\\") + 1,
                    StringImpl.length(snap)));
            link.SetAttribute("url", url);
            // Each frames entry is a string array with the frame name at index 0 and its URL at
            // index 1. A clone of the filled element is appended, and a fresh element is made for
            // the next entry.
            XmlElement frameNode = doc.CreateElement("frame");
            for (int i = 0; i < frames.size(); i++) {
                frameNode.SetAttribute("name", ((String[])frames.elementAt(i))[0]);
                frameNode.SetAttribute("url", ((String[])frames.elementAt(i))[1]);
                link.AppendChild(frameNode.Clone());
                frameNode = doc.CreateElement("frame");
            }
            // writeAnnotation measures timestamps from this value, so annotations must be written
            // after the slide they belong to.
            firstTime = (DateTime)time.elementAt(0);
            media.AppendChild(pic);
            // An audio element is added only when the part after the last backslash is non-empty;
            // e.g. "C:\rec\" yields "" and no audio element.
            if (StringImpl.length(StringImpl.substring(audio, StringImpl.lastIndexOf(audio, "\\") + 1, StringImpl.length(audio))) > 0) {
                XmlElement audioXML = doc.CreateElement("audio");
                audioXML.SetAttribute("filename", StringImpl.substring(audio, StringImpl.lastIndexOf(audio, "\\") + 1, StringImpl.length(audio)));
                media.AppendChild(audioXML);
            }
            // Children of media end up in the order picture, audio if any, snapshot, link.
            media.AppendChild(shot);
            media.AppendChild(link);
            sheet.AppendChild(media);
            node.AppendChild(sheet);
        }

        [JavaFlags(0x4)]
        public virtual void setAnnotationen(Annotationen laserAnnotationen, Annotationen annotationen) {
            // Nothing is added when both lists are empty, so a slide without annotations gets no
            // annotation element.
            if (laserAnnotationen.getSize() > 0 || annotationen.getSize() > 0) {
                int size = doc.GetElementsByTagName("slide").Count;
                XmlElement node = (XmlElement)doc.GetElementsByTagName("slide")[size - 1];
                XmlElement annotation = doc.CreateElement("annotation");
                int pointerPos = 0, highlightPos = 0;
                // The two lists are merged by the time of each annotation's first point. The
                // written order follows time only if each list is already in time order.
                while (pointerPos < laserAnnotationen.getSize() && highlightPos < annotationen.getSize()) {
                    ZeitPunkt z1 = (ZeitPunkt)laserAnnotationen.getElementAt(pointerPos).getZeitPunkte().firstElement();
                    ZeitPunkt z2 = (ZeitPunkt)annotationen.getElementAt(highlightPos).getZeitPunkte().firstElement();
                    // Ties go to annotationen: if both first points fall at 1000 ms, the
                    // annotationen entry is written first.
                    if (convertToMillis(z1.getTime()) < convertToMillis(z2.getTime())) {
                        writeAnnotation(laserAnnotationen.getElementAt(pointerPos), annotation);
                        pointerPos = pointerPos + 1;
                    }
                    else {
                        writeAnnotation(annotationen.getElementAt(highlightPos), annotation);
                        highlightPos = highlightPos + 1;
                    }
                }
                // Once one list runs out, the rest of the other is written in its own order.
                if (pointerPos < laserAnnotationen.getSize()) {
                    for (; pointerPos < laserAnnotationen.getSize(); pointerPos = pointerPos + 1) {
                        writeAnnotation(laserAnnotationen.getElementAt(pointerPos), annotation);
                    }
                }
                else if (highlightPos < annotationen.getSize()) {
                    for (; highlightPos < annotationen.getSize(); highlightPos = highlightPos + 1) {
                        writeAnnotation(annotationen.getElementAt(highlightPos), annotation);
                    }
                }
                // The element is attached to the last slide in the document, so setMedia for this
                // slide must come first.
                node.AppendChild(annotation);
            }
        }

        [JavaFlags(0x4)]
        public virtual void saveToFile(string selectedPath) {
            // The file name is the form's year-month-day value plus ".xml", inside the chosen
            // folder and joined with a forward slash.
            selectedPath = selectedPath+"/"+ form1.getYearMonthDay() +".xml";
            doc.Save(selectedPath);
        }

        private void writeAnnotation(eLearning.Annotation annotation,
                XmlElement anno) {
            // The element kind is chosen by the annotation's type string; a type matching none of
            // the four branches adds nothing.
            if ((Object)annotation.getType() == (Object)"Laserpointer") {
                XmlElement laserpointer = doc.CreateElement("laserpointer");
                // timestamp is the start relative to firstTime. Each location offset is relative
                // to this annotation's own first point, so the first location has offset 0.
                long time = convertToMillis(((ZeitPunkt)annotation.getZeitPunkte().firstElement()).getTime());
                long reftime = convertToMillis(firstTime);
                laserpointer.SetAttribute("timestamp", new java.lang.StringBuffer().append("").append(
                        time - reftime).ToString());
                // The laser pointer colour is a fixed value, not taken from the pen.
                laserpointer.SetAttribute("color", "#ff0000");
                {
                    long time2;
                    for (int i = 0; i < annotation.getSize(); i++) {
                        time2 = convertToMillis(((ZeitPunkt)annotation.getZeitPunkte().elementAt(i)).getTime());
                        XmlElement location = doc.CreateElement("location");
                        location.SetAttribute("offset", new java.lang.StringBuffer().append("").append(
                                time2 - time).ToString());
                        location.SetAttribute("x", new java.lang.StringBuffer().append("").append(
                                ((ZeitPunkt)annotation.getZeitPunkte().elementAt(i)).getX()).ToString());
                        location.SetAttribute("y", new java.lang.StringBuffer().append("").append(
                                ((ZeitPunkt)annotation.getZeitPunkte().elementAt(i)).getY()).ToString());
                        laserpointer.AppendChild(location.Clone());
                    }
                }
                anno.AppendChild(laserpointer);
            }
            else if ((Object)annotation.getType() == (Object)"Textmarker") {
                int mx;
                XmlElement mQuad = doc.CreateElement("rectangle");
                // The pen colour is packed as an ARGB int and passed to convertToHexColor and
                // getTransparency for the colour and transparency attributes.
                int col = annotation.getPen().Color.ToArgb();
                long time = convertToMillis(((ZeitPunkt)annotation.getZeitPunkte().firstElement()).getTime());
                long reftime = convertToMillis(firstTime);
                long time2 = convertToMillis(((ZeitPunkt)annotation.getZeitPunkte().lastElement()).getTime());
                mQuad.SetAttribute("timestamp", new java.lang.StringBuffer().append("").append(
                        time - reftime).ToString());
                mQuad.SetAttribute("duration", new java.lang.StringBuffer().append("").append(
                        time2 - time).ToString());
                mQuad.SetAttribute("x", new java.lang.StringBuffer().append("").append(
                        ((ZeitPunkt)annotation.getZeitPunkte().firstElement()).getX()).ToString());
                mQuad.SetAttribute("y", new java.lang.StringBuffer().append("").append(
                        ((ZeitPunkt)annotation.getZeitPunkte().firstElement()).getY()).ToString());
                // The rectangle spans from the first point (x, y) to the last point (offsetx,
                // offsety); duration is the time between these two points.
                mQuad.SetAttribute("offsetx", new java.lang.StringBuffer().append("").append(
                        ((ZeitPunkt)annotation.getZeitPunkte().lastElement()).getX()).ToString());
                mQuad.SetAttribute("offsety", new java.lang.StringBuffer().append("").append(
                        ((ZeitPunkt)annotation.getZeitPunkte().lastElement()).getY()).ToString());
                mQuad.SetAttribute("color", convertToHexColor(col));
                mQuad.SetAttribute("transparency", getTransparency(col));
                // Each stored point is also written as a span with its time offset from the first
                // point.
                for (mx = 0; mx < annotation.getSize(); mx++) {
                    time2 = convertToMillis(((ZeitPunkt)annotation.getZeitPunkte().elementAt(mx)).getTime());
                    XmlElement span = doc.CreateElement("span");
                    span.SetAttribute("offset", new java.lang.StringBuffer().append("").append(
                            time2 - time).ToString());
                    span.SetAttribute("offsetx", new java.lang.StringBuffer().append("").append(
                            ((ZeitPunkt)annotation.getZeitPunkte().elementAt(mx)).getX()).ToString());
                    span.SetAttribute("offsety", new java.lang.StringBuffer().append("").append(
                            ((ZeitPunkt)annotation.getZeitPunkte().elementAt(mx)).getY()).ToString());
                    mQuad.AppendChild(span.Clone());
                }
                anno.AppendChild(mQuad);
            }
            else if ((Object)annotation.getType() == (Object)"Textbox") {
                int tx;
                XmlElement tBox = doc.CreateElement("text");
                int col = annotation.getPen().Color.ToArgb();
                long time = convertToMillis(((ZeitPunkt)annotation.getZeitPunkte().firstElement()).getTime());
                long reftime = convertToMillis(firstTime);
                long time2 = convertToMillis(((ZeitPunkt)annotation.getZeitPunkte().lastElement()).getTime());
                String fontstyle = "normal";
                String fontname = "";
                String type = "";
                String fontsize = "";
                // type ends up as "", "framed", "filled" or "framed_filled"; the underscore is
                // added only when "framed" is already there.
                if (annotation.getUmrandet())
                    type = new java.lang.StringBuffer().append(type).append("framed").ToString();
                if (annotation.getAusgefuellt()) {
                    if (StringImpl.length(type) > 1)
                        type = new java.lang.StringBuffer().append(type).append("_").ToString();
                    type = new java.lang.StringBuffer().append(type).append("filled").ToString();
                }
                // fontstyle becomes "normal", "italic", "bold" or "italic_bold".
                if (annotation.getFont().Italic)
                    fontstyle = "italic";
                if (annotation.getFont().Bold) {
                    if ((Object)fontstyle == (Object)"normal")
                        fontstyle = "bold";
                    else
                        fontstyle = new java.lang.StringBuffer().append(fontstyle).append("_bold").ToString();
                }
                // The font size goes to text and back to float, then is rounded to a whole number,
                // e.g. 10.5 becomes 11 and 10.4 becomes 10.
                fontsize = new java.lang.StringBuffer().append("").append(
                        annotation.getFont().Size).ToString();
                fontname = annotation.getFont().Name;
                tBox.SetAttribute("timestamp", new java.lang.StringBuffer().append("").append(
                        time - reftime).ToString());
                tBox.SetAttribute("duration", new java.lang.StringBuffer().append("").append(
                        time2 - time).ToString());
                tBox.SetAttribute("type", type);
                tBox.SetAttribute("font", fontname);
                tBox.SetAttribute("fontstyle", fontstyle);
                tBox.SetAttribute("fontsize", new java.lang.StringBuffer().append("").append(
                        java.lang.Math.round(java.lang.Float.valueOf(fontsize).floatValue())).ToString());
                tBox.SetAttribute("color", convertToHexColor(col));
                // color comes from the pen and textcolor from the brush.
                tBox.SetAttribute("textcolor", convertToHexColor(annotation.getBrush().Color.ToArgb()));
                tBox.SetAttribute("x", new java.lang.StringBuffer().append("").append(
                        ((ZeitPunkt)annotation.getZeitPunkte().firstElement()).getX()).ToString());
                tBox.SetAttribute("y", new java.lang.StringBuffer().append("").append(
                        ((ZeitPunkt)annotation.getZeitPunkte().firstElement()).getY()).ToString());
                // The first point gives the box position, the last point the connect coordinates
                // and the second point the width and height, so a text annotation needs at least
                // two points.
                tBox.SetAttribute("connectx", new java.lang.StringBuffer().append("").append(
                        ((ZeitPunkt)annotation.getZeitPunkte().lastElement()).getX()).ToString());
                tBox.SetAttribute("connecty", new java.lang.StringBuffer().append("").append(
                        ((ZeitPunkt)annotation.getZeitPunkte().lastElement()).getY()).ToString());
                tBox.SetAttribute("width", new java.lang.StringBuffer().append("").append(
                        ((ZeitPunkt)annotation.getZeitPunkte().elementAt(1)).getX()).ToString());
                tBox.SetAttribute("height", new java.lang.StringBuffer().append("").append(
                        ((ZeitPunkt)annotation.getZeitPunkte().elementAt(1)).getY()).ToString());
                tBox.SetAttribute("transparency", getTransparency(col));
                // Each text line becomes its own line element holding a text node.
                for (tx = 0; tx < annotation.getLines().Length; tx++) {
                    XmlElement line = doc.CreateElement("line");
                    XmlNode content = doc.CreateTextNode(annotation.getLines()[tx]);
                    line.AppendChild(content.Clone());
                    tBox.AppendChild(line.Clone());
                }
                anno.AppendChild(tBox);
            }
            else if ((Object)annotation.getType() == (Object)"Linie") {
                int lx;
                XmlElement freehand = doc.CreateElement("freehand");
                int col = annotation.getPen().Color.ToArgb();
                long time = convertToMillis(((ZeitPunkt)annotation.getZeitPunkte().firstElement()).getTime());
                long reftime = convertToMillis(firstTime);
                long time2 = convertToMillis(((ZeitPunkt)annotation.getZeitPunkte().lastElement()).getTime());
                freehand.SetAttribute("timestamp", new java.lang.StringBuffer().append("").append(
                        time - reftime).ToString());
                freehand.SetAttribute("color", convertToHexColor(col));
                freehand.SetAttribute("transparency", getTransparency(col));
                // diameter is the pen width passed through Utilities.floatToInt.
                freehand.SetAttribute("diameter", new java.lang.StringBuffer().append("").append(Utilities.floatToInt(annotation.getPen().Width)).ToString());
                for (lx = 0; lx < annotation.getSize(); lx++) {
                    time2 = convertToMillis(((ZeitPunkt)annotation.getZeitPunkte().elementAt(lx)).getTime());
                    XmlElement location = doc.CreateElement("location");
                    location.SetAttribute("offset", new java.lang.StringBuffer().append("").append(
                            time2 - time).ToString());
                    location.SetAttribute("x", new java.lang.StringBuffer().append("").append(
                            ((ZeitPunkt)annotation.getZeitPunkte().elementAt(lx)).getX()).ToString());
                    location.SetAttribute("y", new java.lang.StringBuffer().append("").append(
                            ((ZeitPunkt)annotation.getZeitPunkte().elementAt(lx)).getY()).ToString());
                    freehand.AppendChild(location.Clone());
                }
                anno.AppendChild(freehand);
            }
        }

        /// <summary>
        /// Pads a one-character string with a leading zero, e.g. "7" becomes "07"; any other length
        /// comes back unchanged.
        /// </summary>
        private string appendNull(string @string) {
            if (StringImpl.length(@string) == 1)
                return new java.lang.StringBuffer().append("0").append(@string).ToString();
            return @string;
        }

        /// <summary>
        /// Returns milliseconds since midnight. The date is dropped, so times on different days
        /// compare by clock time alone. Example: 01:02:03.004 gives 3600000 + 120000 + 3000 + 4 =
        /// 3723004. The largest result, 86399999, fits in the int arithmetic used before widening.
        /// </summary>
        private long convertToMillis(System.DateTime time) {
            long result = time.Hour * 60 * 60 * 1000;
            result += time.Minute * 60 * 1000;
            result += time.Second * 1000;
            result += time.Millisecond;
            return result;
        }
    }
}
