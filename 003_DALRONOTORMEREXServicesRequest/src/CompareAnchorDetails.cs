/*
 * Holds one anchor's brand, family, group and type, each as ID and name, plus its display size and
 * dimensions, under a CompareID.
 */
using System;

namespace DALRONO.TORMEREX.Services.Request
{
    public class CompareAnchorDetails
    {
        public String CompareID;
        public int AnchorBrandId;
        public string AnchorBrandName;
        public int AnchorFamilyID;
        public string AnchorFamilyName;
        public int AnchorGroupId;
        public string AnchorGroupName;
        public int AnchorTypeID;
        public string AnchorTypeName;
        public string AnchorDisplaySize;
        public double Diameter;
        public double Embedment;
        public double Hmin;
        /// <summary>
        /// Unlike Hmin, Cmin and Smin are nullable, so either may be left without a value.
        /// </summary>
        public double? Cmin;
        public double? Smin;
    }
}
