// Stand-in for the device's USB library (Branelor.Usb): filter design. Plain math, every coefficient is
// computed from the arguments.
using System;

namespace Branelor.Usb
{
    public static class mkfilterNet
    {
        // Sample rate of the headstage's high-pass filter, in Hz.
        internal const double HighpassSampleRate = 40000.0;

        // Sample rate of the stimulation output's linearisation filter, in Hz.
        const double LinearisationSampleRate = 500000.0;

        // Pole of a first-order high-pass section (bilinear transform) at HighpassSampleRate; for a cascade of
        // `order` equal sections the section corner is moved so that the cascade is 3 dB down at fc.
        public static double mkfilter_highpass_k(int order, double fc)
        {
            double f = fc * Math.Sqrt(Math.Pow(2.0, 1.0 / order) - 1.0);
            double t = Math.Tan(Math.PI * f / HighpassSampleRate);
            return (1.0 - t) / (1.0 + t);
        }

        internal static double HighpassCorner(double k)
        {
            return Math.Atan((1.0 - k) / (1.0 + k)) * HighpassSampleRate / Math.PI;
        }

        // Linearisation of the stimulation output's RC load (R in kOhm, C in F): per section a zero at the RC
        // corner and a pole at pc (Hz), by the bilinear transform at sr; coeff holds zero and pole per section.
        public static void mkfilter_BRANELOR_k(int order, double sr, double pc, double C, double R, out double[] coeff)
        {
            double k = 2.0 * sr;
            double wz = 1.0 / (R * 1e3 * C);
            double wp = 2.0 * Math.PI * pc;
            coeff = new double[2 * order];
            for (int i = 0; i < order; i++)
            {
                coeff[2 * i] = (k - wz) / (k + wz);
                coeff[2 * i + 1] = (k - wp) / (k + wp);
            }
        }

        internal static double LinearisationCorner(double pole)
        {
            return 2.0 * LinearisationSampleRate * (1.0 - pole) / (1.0 + pole) / (2.0 * Math.PI);
        }

        // Butterworth ("Bu") low-pass ("Lp") of the given order with corner alpha = fc / fs, by the bilinear
        // transform with prewarping: b (numerator) and a (denominator, a[0] = 1) in powers of 1/z, unity gain at DC.
        public static void mkfilter(string family, double ripple, string band, int order, double alpha, double alpha2,
            out double[] b, out double[] a)
        {
            if (family != "Bu" || band != "Lp") throw new NotSupportedException(family + " " + band);
            double w = 2.0 * Math.Tan(Math.PI * alpha);
            double[] re = new double[order + 1], im = new double[order + 1];
            re[0] = 1.0;
            b = new double[order + 1];
            b[0] = 1.0;
            for (int k = 0; k < order; k++)
            {
                // s-plane pole on the left half circle, mapped by z = (2 + s) / (2 - s)
                double theta = Math.PI * (2 * k + order + 1) / (2.0 * order);
                double sr = w * Math.Cos(theta), si = w * Math.Sin(theta);
                double d = (2 - sr) * (2 - sr) + si * si;
                double zr = ((2 + sr) * (2 - sr) - si * si) / d, zi = (si * (2 - sr) + (2 + sr) * si) / d;
                // multiply by (1 - p/z) for the pole p, and by (1 + 1/z) for the zero at z = -1
                for (int i = k + 1; i > 0; i--)
                {
                    double r = re[i] - (zr * re[i - 1] - zi * im[i - 1]);
                    im[i] = im[i] - (zr * im[i - 1] + zi * re[i - 1]);
                    re[i] = r;
                    b[i] += b[i - 1];
                }
            }
            double sumA = 0, sumB = 0;
            for (int i = 0; i <= order; i++)
            {
                sumA += re[i];
                sumB += b[i];
            }
            for (int i = 0; i <= order; i++) b[i] *= sumA / sumB;
            a = re;
        }
    }
}
