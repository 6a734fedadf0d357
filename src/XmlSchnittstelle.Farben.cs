using System.Drawing;

namespace eLearning {

    public partial class XmlSchnittstelle {

        /**
         * Farbe als "#rrggbb", zwei Kleinbuchstaben je Anteil
         */
        private string convertToHexColor(int argb) {
            Color color = Color.FromArgb(argb);
            return new java.lang.StringBuffer().append("#").append(appendNull(color.R.ToString("x")))
                    .append(appendNull(color.G.ToString("x"))).append(appendNull(color.B.ToString("x"))).ToString();
        }

        /**
         * Transparenz in Prozent wie im Optionsdialog: Alpha 51 ergibt "80", 255 ergibt "0"
         */
        private string getTransparency(int argb) {
            int alpha = Color.FromArgb(argb).A;
            return new java.lang.StringBuffer().append("").append(100 - alpha * 100 / 255).ToString();
        }
    }
}
