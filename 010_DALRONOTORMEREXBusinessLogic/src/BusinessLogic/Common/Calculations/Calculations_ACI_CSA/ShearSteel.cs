/*
 * Computes steel shear strength for an anchor design and its demand-to-capacity ratio.
 * SetProperties first reads the anchor group, connection style and attributes into two sets of
 * private values, A_ and I_, each switched on by its Family flag. Calculate then derives nominal
 * strength, phi and capacity for each active set and keeps the set with the lower capacity. It
 * applies a grout factor and copies the chosen values into result. The constructor runs Calculate
 * once, and Calculate briefly changes design.Anchor.Classification.IsDuctileAnchor before putting
 * it back.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.ShearResult;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    [Serializable]
    public class ShearSteel : INotifyPropertyChanged
    {
        #region FIELDS
        private readonly Design design;
        private readonly Force force;
        /// <summary>
        /// Created only in the constructor; each Calculate call overwrites its fields.
        /// </summary>
        public Steel result;
        #endregion

        #region PROPERTY
        /// <summary> PROPERTY </summary>
        public double StrengthNominal { get; set; }

        /// <summary> PROPERTY </summary>
        public double PhiSteel { get; set; }

        /// <summary> PROPERTY </summary>
        public double PhiGrout { get; set; }

        /// <summary> PROPERTY </summary>
        public double PHI_Steel_V { get; set; }

        /// <summary> PROPERTY </summary>
        public double Demand { get; set; }

        /// <summary> PROPERTY </summary>
        public double Capacity { get; set; }

        /// <summary> PROPERTY </summary>
        public double DCR { get; set; }

        /// <summary> PROPERTY </summary>
        private double F_AseV { get; set; }

        /// <summary> PROPERTY </summary>
        private double F_FyaV { get; set; }

        /// <summary> PROPERTY </summary>
        private double F_FutaV { get; set; }

        /// <summary> PROPERTY </summary>
        private bool A_Family { get; set; }

        /// <summary> PROPERTY </summary>
        private bool A_Ductility { get; set; }

        /// <summary> PROPERTY </summary>
        private double A_Diameter { get; set; }

        /// <summary> PROPERTY </summary>
        private double A_AseV { get; set; }

        /// <summary> PROPERTY </summary>
        private double A_FyaV { get; set; }

        /// <summary> PROPERTY </summary>
        private double A_FutaV { get; set; }

        /// <summary> PROPERTY </summary>
        private double A_Vsa { get; set; }

        /// <summary> PROPERTY </summary>
        private double A_PHI_Steel_V { get; set; }

        /// <summary> PROPERTY </summary>
        private double A_Nominal_Steel_V { get; set; }

        /// <summary> PROPERTY </summary>
        private double A_Capacity_Steel_V { get; set; }

        /// <summary> PROPERTY </summary>
        private bool I_Family { get; set; }

        /// <summary> PROPERTY </summary>
        private bool I_Ductility { get; set; }

        /// <summary> PROPERTY </summary>
        private double I_Diameter { get; set; }

        /// <summary> PROPERTY </summary>
        private double I_Asev { get; set; }

        /// <summary> PROPERTY </summary>
        private double I_FyaV { get; set; }

        /// <summary> PROPERTY </summary>
        private double I_FutaV { get; set; }

        /// <summary> PROPERTY </summary>
        private double I_Vsa { get; set; }

        /// <summary> PROPERTY </summary>
        private double I_PHI_Steel_V { get; set; }

        /// <summary> PROPERTY </summary>
        private double I_Nominal_Steel_V { get; set; }

        /// <summary> PROPERTY </summary>
        private double I_Capacity_Steel_V { get; set; }

        /// <summary> PROPERTY </summary>
        private double I_Threads { get; set; }

        /// <summary> PROPERTY </summary>
        private double I_Alpha_Seismic_V { get; set; } = 1.0;
        #endregion

        #region EVENTS
        [field: NonSerialized] public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region CONSTRUCTORS
        public ShearSteel(Design design, Force force)
        {
            this.design = design;
            this.force = force;
            result = new Steel();

            Calculate();
        }
        #endregion

        #region METHODS
        public void Calculate()
        {
            // Must run first, since everything below reads the values it sets. Anything it does
            // not set keeps its earlier value.
            SetProperties();

            // b receives the out value of each ComputePhiSteel call. When both sets are active the
            // I_ call comes last, so its value is the one stored in result.RCSA.
            double b = 0.0;
            if (A_Family)
            {
                // The A_ set passes 0 where the I_ set passes its threads per inch.
                A_AseV = Common.Calc_Effective_Area(A_AseV, A_Diameter, 0);
                A_FutaV = Common.Calc_Ultimate_Strength(A_FutaV, A_FyaV);
                A_Nominal_Steel_V = Common.Calc_Nominal_Steel(A_Vsa, A_AseV, A_FyaV, A_FutaV, A_Diameter, 0);
                A_PHI_Steel_V = GeneralRequirements.ComputePhiSteel(design, Load.SHR, out b);
                A_Capacity_Steel_V = A_Nominal_Steel_V * A_PHI_Steel_V;
            }

            // The I_ nominal strength is cut to 60% except for anchor type 14; for example, 20
            // becomes 12.
            double SAMPFactorForI = 0.6;
            if (I_Family)
            {
                I_Asev = Common.Calc_Effective_Area(I_Asev, I_Diameter, I_Threads);
                I_FutaV = Common.Calc_Ultimate_Strength(I_FutaV, I_FyaV);
                I_Nominal_Steel_V = Common.Calc_Nominal_Steel(I_Vsa, I_Asev, I_FyaV, I_FutaV, I_Diameter, I_Threads);
                
                if (design.Anchor.Classification.AnchorTypeId != 14)
                {
                    I_Nominal_Steel_V *= SAMPFactorForI;
                }

                // Sets the ductility flag only for the phi lookup, then restores it, so later
                // readers of IsDuctileAnchor see the value it had before.
                var previousIsDuctileAnchor = design.Anchor.Classification.IsDuctileAnchor;
                design.Anchor.Classification.IsDuctileAnchor = design.Anchor.Attributes.IsBrittle ? false : true;
                I_PHI_Steel_V = GeneralRequirements.ComputePhiSteel(design, Load.SHR, out b);
                design.Anchor.Classification.IsDuctileAnchor = previousIsDuctileAnchor;

                I_Capacity_Steel_V = I_Nominal_Steel_V * I_PHI_Steel_V;

                // In seismic designs only the I_ capacity is scaled by the alpha factor. That
                // factor is 1.0 unless SetProperties loaded AlphaSeismicV.
                if (design.Actions.IsSeismic)
                {
                    I_Capacity_Steel_V *= I_Alpha_Seismic_V;
                }
            }

            // With both sets active, the lower capacity governs and its nominal, phi and material
            // values are reported; equal capacities pick the I_ set. With neither active, the
            // selected values stay as they were before this call (zero on a fresh instance).
            if (A_Family && I_Family)
            {
                if (A_Capacity_Steel_V >= I_Capacity_Steel_V)
                {
                    StrengthNominal = I_Nominal_Steel_V;
                    PHI_Steel_V = I_PHI_Steel_V;
                    Capacity = I_Capacity_Steel_V;

                    F_AseV = I_Asev;
                    F_FyaV = I_FyaV;
                    F_FutaV = I_FutaV;
                }
                else if (A_Capacity_Steel_V < I_Capacity_Steel_V)
                {
                    StrengthNominal = A_Nominal_Steel_V;
                    PHI_Steel_V = A_PHI_Steel_V;
                    Capacity = A_Capacity_Steel_V;

                    F_AseV = A_AseV;
                    F_FyaV = A_FyaV;
                    F_FutaV = A_FutaV;
                }
            }
            else if (A_Family)
            {
                StrengthNominal = A_Nominal_Steel_V;
                PHI_Steel_V = A_PHI_Steel_V;
                Capacity = A_Capacity_Steel_V;
                F_AseV = A_AseV;
                F_FyaV = A_FyaV;
                F_FutaV = A_FutaV;
            }
            else if (I_Family)
            {
                StrengthNominal = I_Nominal_Steel_V;
                PHI_Steel_V = I_PHI_Steel_V;
                Capacity = I_Capacity_Steel_V;

                F_AseV = I_Asev;
                F_FyaV = I_FyaV;
                F_FutaV = I_FutaV;
            }

            // For example, Capacity 10 with Standoff 2 gives PhiGrout 0.8 and a final capacity of
            // 8.
            PhiGrout = SelectPhiGrout();
            Capacity *= PhiGrout;

            result.RCSA = b;
            result.StrengthNominal = StrengthNominal;
            result.PhiSteel = PHI_Steel_V;
            result.PhiGrout = PhiGrout;
            result.Capacity = Capacity;
            // Demand is always force.MaxV, the largest shear, not the group sum. The ratio divides
            // by the grout-scaled capacity, so a zero capacity gives an infinite or NaN DCR.
            result.Demand = force.MaxV;
            result.DCR = result.Demand / Capacity;
            result.FutaV = F_FutaV;
            result.FAseV = F_AseV;
            result.AlphaSeismic_V = I_Alpha_Seismic_V;
        }
        /// <summary>
        /// Returns 0.8 when the fixture's Standoff is 2. Otherwise it returns 1, including when
        /// there is no fixture.
        /// </summary>
        private double SelectPhiGrout()
        {
            double Result = 1;

            if (design.Fixture != null)
            {
                Result = design.Fixture.Standoff == 2 ? (1 - .2) : 1;
            }

            return Result;
        }
        /// <summary>
        /// Maps anchor group ids to the active sets. Group 1 loads A_, plus I_ when
        /// ConnectionStyleId is 2. Group 2 loads only I_. Group 3 loads I_ for cast-in-place bolts
        /// and A_ otherwise, plus I_ when ConnectionStyleId is 2. Any other group id sets nothing,
        /// so both flags keep their earlier values (false on a fresh instance).
        /// </summary>
        private void SetProperties()
        {
            if (design.Anchor.Classification.AnchorGroupId == 1)
            {
                A_Family = true;

                // Seismic designs take the steel shear strength from StrengthSteelVe, others from
                // StrengthSteelVn.
                A_Vsa = design.Actions.IsSeismic ? design.Anchor.Attributes.StrengthSteelVe : design.Anchor.Attributes.StrengthSteelVn;
                A_AseV = design.Anchor.Attributes.AreaSteelV;
                A_FyaV = design.Anchor.Attributes.StrengthYieldV;
                A_FutaV = design.Anchor.Attributes.StrengthUltimateV;
                A_Diameter = design.Anchor.Attributes.AnchorDiameter;

                if (design.Anchor.Classification.ConnectionStyleId == 2)
                {
                    // I_Family is only ever set true here. In group 1 without connection style 2
                    // it keeps its earlier value.
                    I_Family = true;

                    I_Ductility = !design.Anchor.Attributes.IsBrittle;
                    // I_Vsa is always 0, unlike A_Vsa, which comes from a strength attribute.
                    I_Vsa = 0;
                    I_Asev = design.Anchor.Attributes.EffectiveSteelArea;
                    I_FyaV = design.Anchor.Attributes.MaterialYield;
                    I_FutaV = design.Anchor.Attributes.MaterialUltimate;
                    I_Threads = design.Anchor.Attributes.ThreadsPerInch;
                    I_Diameter = design.Anchor.Attributes.DiameterNominal;
                    I_Alpha_Seismic_V = design.Anchor.Attributes.AlphaSeismicV;
                }
            }
            else if (design.Anchor.Classification.AnchorGroupId == 2)
            {
                A_Family = false; I_Family = true;

                A_Vsa = 0.0;
                A_AseV = 0.0;
                A_FyaV = 0.0;
                A_FutaV = 0.0;
                A_Diameter = design.Anchor.Attributes.AnchorDiameter;

                I_Ductility = !design.Anchor.Attributes.IsBrittle;
                I_Vsa = 0;
                I_Asev = design.Anchor.Attributes.EffectiveSteelArea;
                I_FyaV = design.Anchor.Attributes.MaterialYield;
                I_FutaV = design.Anchor.Attributes.MaterialUltimate;
                I_Threads = design.Anchor.Attributes.ThreadsPerInch;
                I_Diameter = design.Anchor.Attributes.DiameterNominal;
                I_Alpha_Seismic_V = design.Anchor.Attributes.AlphaSeismicV;
            }
            else if (design.Anchor.Classification.AnchorGroupId == 3)
            {
                if (design.Anchor.Classification.IsCastInPlaceBolts())
                {
                    // This branch does not load AlphaSeismicV. Unless ConnectionStyleId is 2
                    // below, I_Alpha_Seismic_V keeps its earlier value (1.0 on a fresh instance).
                    A_Family = false; A_Vsa = 0.0; A_AseV = 0.0; A_FyaV = 0.0; A_FutaV = 0.0; A_Diameter = design.Anchor.Attributes.DiameterNominal;
                    I_Family = true;
                    I_Ductility = !design.Anchor.Attributes.IsBrittle; I_Vsa = 0; I_Asev = design.Anchor.Attributes.EffectiveSteelArea; I_FyaV = design.Anchor.Attributes.MaterialYield; I_FutaV = design.Anchor.Attributes.MaterialUltimate; I_Threads = design.Anchor.Attributes.ThreadsPerInch; I_Diameter = design.Anchor.Attributes.DiameterNominal;
                }
                else
                {
                    A_Family = true;
                    A_Vsa = design.Actions.IsSeismic ? design.Anchor.Attributes.StrengthSteelVe : design.Anchor.Attributes.StrengthSteelVn;
                    A_AseV = design.Anchor.Attributes.AreaSteelV;
                    A_FyaV = design.Anchor.Attributes.StrengthYieldV;
                    A_FutaV = design.Anchor.Attributes.StrengthUltimateV;
                    A_Diameter = design.Anchor.Attributes.AnchorDiameter;
                }

                if (design.Anchor.Classification.ConnectionStyleId == 2)
                {
                    I_Family = true;

                    I_Ductility = !design.Anchor.Attributes.IsBrittle;
                    I_Vsa = 0;
                    I_Asev = design.Anchor.Attributes.EffectiveSteelArea;
                    I_FyaV = design.Anchor.Attributes.MaterialYield;
                    I_FutaV = design.Anchor.Attributes.MaterialUltimate;
                    I_Threads = design.Anchor.Attributes.ThreadsPerInch;
                    I_Diameter = design.Anchor.Attributes.DiameterNominal;
                    I_Alpha_Seismic_V = design.Anchor.Attributes.AlphaSeismicV;
                }
            }
        }
        public void RaisePropertyChanged(String propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        #endregion
    }
}
