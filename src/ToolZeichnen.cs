/*
 * Records freehand pen strokes on a slide canvas as "Linie" annotations, and straightens a stroke
 * that stayed close to its start column or row. mouseDown must come first, because it stores the
 * Graphics, start point, start time and a fresh screenshot that mouseMove and mouseUp then use.
 * mouseMove checks each point against the tolerance through glaetten, draws a segment from the
 * last stored point and appends the new point. mouseUp either replaces the stroke with a straight
 * line, keeping the freehand version for restoreAnnotation, or adds the release point and returns
 * the annotation.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.util; 
using System.Drawing;
using System.Windows.Forms;

namespace eLearning
{
public class ToolZeichnen : eLearning.Tool {
    private WebPresenter form;
    /// <summary>
    /// The annotation being built keeps collecting points across strokes until reset or a
    /// straightened mouseUp replaces it.
    /// </summary>
    private eLearning.Annotation annotation;
    private System.Drawing.Pen pen;
    private System.Drawing.Graphics graphics;
    private System.Drawing.Image screenshot;
    /// <summary>
    /// Each flag stays true while every point of the current stroke is within toleranz of the start
    /// on that axis.
    /// </summary>
    private bool glaettenX, glaettenY;
    private int toleranz;
    private System.Drawing.Point startPunkt;
    /// <summary>
    /// Holds the freehand version of the last straightened stroke, which restoreAnnotation hands
    /// back.
    /// </summary>
    private eLearning.Annotation saveAnnotation;
    private System.DateTime startZeit;

    public ToolZeichnen(WebPresenter form, System.Drawing.Pen pen) {
        this.pen = pen;
        this.form = form;
        // Both straightening flags start from the same form setting, again at each press;
        // mouseMove only ever clears them.
        this.glaettenX = form.glaetten();
        this.glaettenY = form.glaetten();
        this.toleranz = form.getToleranz();
        this.screenshot = form.getScreenshot();
        this.annotation = new eLearning.Annotation("Linie", this.pen);
    }

    [JavaFlags(0x4)]
    public override void mouseDown(System.Drawing.Graphics graphics, System.Windows.Forms.MouseEventArgs e) {
        this.graphics = graphics;
        // The screenshot is taken before the stroke is drawn, so mouseUp can paint it back to
        // erase the freehand line when it straightens the stroke.
        screenshot = form.getScreenshot();
        form.setTempScreen(screenshot);
        startPunkt = new System.Drawing.Point(e.X, e.Y);
        startZeit = System.DateTime.Now;
        glaettenX = form.glaetten();
        glaettenY = form.glaetten();
        annotation.addPoint(startPunkt, startZeit);
    }

    [JavaFlags(0x4)]
    public override void mouseMove(System.Windows.Forms.MouseEventArgs e) {

        glaetten(new System.Drawing.Point(e.X, e.Y));
        graphics.DrawLine(pen, annotation.getLastPoint(), new System.Drawing.Point(e.X, e.Y));
        annotation.addPoint(e.X, e.Y, System.DateTime.Now);
    }

    [JavaFlags(0x4)]
    public override eLearning.Annotation mouseUp(System.Windows.Forms.MouseEventArgs e) {
        // X is checked first, so a stroke within tolerance on both axes becomes vertical. Example:
        // toleranz 5, start (100,50), release (103,200), all X values between 95 and 105: the line
        // drawn and stored runs from (100,50) to (100,200).
        if (glaettenX) {
            // The clone is taken before annotation is replaced, so restoreAnnotation can bring
            // back the freehand points.
            saveAnnotation = annotation.cloneAnnotation();
            graphics.DrawImage(screenshot, 0, 0);
            graphics.DrawLine(pen, startPunkt, new System.Drawing.Point(startPunkt.X, e.Y));
            annotation = new eLearning.Annotation("Linie", pen);
            annotation.addPoint(startPunkt, startZeit);
            annotation.addPoint(startPunkt.X, e.Y, System.DateTime.Now);
            form.setUndoVisible(true);
        }
        else if (glaettenY) {
            saveAnnotation = annotation.cloneAnnotation();
            graphics.DrawImage(screenshot, 0, 0);
            graphics.DrawLine(pen, startPunkt, new System.Drawing.Point(e.X, startPunkt.Y));
            annotation = new eLearning.Annotation("Linie", pen);
            annotation.addPoint(startPunkt, startZeit);
            annotation.addPoint(e.X, startPunkt.Y, System.DateTime.Now);
            form.setUndoVisible(true);
        }
        else {
            // Neither axis stayed within tolerance, so the freehand points stand and only the
            // release point is added.
            annotation.addPoint(e.X, e.Y, System.DateTime.Now);
            form.setTempScreen(form.getScreenshot());
        }
        return annotation;
    }

    [JavaFlags(0x4)]
    public override void neuZeichnen(System.Drawing.Graphics graphics, eLearning.Annotation annotation) {
        // Joins consecutive stored points; an annotation with fewer than two points draws nothing.
        for (int i = 0; i < annotation.getSize()-1; i++) {
            graphics.DrawLine(annotation.getPen(), annotation.getPointAt(i), annotation.getPointAt(i+1));
        }
    }

    [JavaFlags(0x4)]
    public override void reset() {
        annotation = new eLearning.Annotation("Linie", pen);
    }

    [JavaFlags(0x4)]
    public override void setPen(System.Drawing.Pen pen) {
        this.pen = pen;
    }

    /// <summary>
    /// Each point is compared with startPunkt, not with the previous point, so slow drift also
    /// clears a flag. With toleranz 5 and a start X of 100, an X of 106 clears glaettenX but 105
    /// does not.
    /// </summary>
    private void glaetten(System.Drawing.Point currentPoint) {
        if (java.lang.Math.abs(startPunkt.X-currentPoint.X)>toleranz) {
            glaettenX = false;
        }
        if (java.lang.Math.abs(startPunkt.Y-currentPoint.Y)>toleranz) {
            glaettenY = false;
        }
    }

    [JavaFlags(0x4)]
    public virtual eLearning.Annotation restoreAnnotation() {
        // If no stroke has been straightened yet, the current annotation comes back unchanged.
        if(saveAnnotation!=null) {
            annotation = saveAnnotation;
        }
        return annotation;
    }
}
}
