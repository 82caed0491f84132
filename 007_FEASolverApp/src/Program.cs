/*
 * Passes the JSON text in the first command-line argument to a native finite-element library and
 * writes the library's JSON result to standard output. A second argument of "Thickness" selects
 * the minimum-thickness calculation; anything else runs the plain one. Init must return zero
 * first. The calculation's return value sizes the buffer that GetJsonResult then fills.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace FEASolverApp
{
    class Program
    {
        [DllImport("DalronoFemCalc.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int Init();
        [DllImport("DalronoFemCalc.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int CalcFem(byte[] jsonIn);
        [DllImport("DalronoFemCalc.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int CalcFemWithMinThickness(byte[] jsonIn);
        [DllImport("DalronoFemCalc.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetJsonResult(byte[] jsonOut);

        public static Object myobject = new Object();
        static void Main(string[] args)
        {
            try
            {
                // With no usable first argument, nothing is printed.
                if (args != null && args.Length > 0 && args[0] != null)
                {

                    string json = args[0];
                    // A missing or null second argument becomes empty, which selects the plain
                    // calculation.
                    string opt = args.Length > 1 ? args[1] ?? string.Empty : string.Empty;

                    string resString = string.Empty;

                    // A nonzero Init result leaves resString empty, so an empty string is written.
                    if (0 == Init())
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(json);

                        if (opt == "Thickness")
                        {
                            // GetJsonResult must follow the calculation, and out_count limits
                            // decoding to the bytes it reports as written.
                            byte[] out_buf = new byte[CalcFemWithMinThickness(bytes)];
                            var out_count = GetJsonResult(out_buf);
                            resString = System.Text.Encoding.UTF8.GetString(out_buf, 0, out_count);
                        }
                        else
                        {
                            byte[] out_buf = new byte[CalcFem(bytes)];
                            var out_count = GetJsonResult(out_buf);
                            resString = System.Text.Encoding.UTF8.GetString(out_buf, 0, out_count);
                        }
                    }
                    Console.Out.Write(resString);
                }
            }
            catch (Exception exp)
            {
                Console.Out.WriteLine(exp.Message);
                

            }
            finally
            {
                // The exit code is zero even after an exception, whose message also goes to
                // standard output.
                Environment.Exit(0);
            }



        }
    }
}
