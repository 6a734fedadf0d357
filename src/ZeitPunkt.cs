/*
 * Pairs a moment in time with a canvas point; XmlSchnittstelle reads these back for coordinates
 * and times. Both values are set once in the constructor and have no setters.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System.Drawing;

namespace eLearning {

    public class ZeitPunkt {
        private System.DateTime time;
        private System.Drawing.Point punkt;

        /**
         * Erstellt einen neuen Zeitpunkt
         * @param time      Zeit
         * @param punkt     Koordinatenpunkt
         */
        public ZeitPunkt(System.DateTime time, System.Drawing.Point punkt) {
            this.time = time;
            this.punkt = punkt;
        }

        /**
         * X-Koordinate
         */
        [JavaFlags(0x4)]
        public virtual int getX() {
            return punkt.X;
        }

        /**
         * Y-Koordinate
         */
        [JavaFlags(0x4)]
        public virtual int getY() {
            return punkt.Y;
        }

        /**
         * Koordinatenpunkt
         */
        [JavaFlags(0x4)]
        public virtual System.Drawing.Point getPoint() {
            // Point is a value type, so callers get a copy and cannot change the stored point.
            return punkt;
        }
        /**
         * Zeit
         */
        [JavaFlags(0x4)]
        public virtual System.DateTime getTime() {
            return time;
        }
    }
}
