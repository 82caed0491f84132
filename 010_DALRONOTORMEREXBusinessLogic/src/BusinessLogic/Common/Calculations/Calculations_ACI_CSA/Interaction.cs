/*
 * Checks combined tension and shear demand-to-capacity ratios against an interaction limit. The
 * constructor stores both ratios, computes the interaction into a new result object, and then
 * validates it, so the result is complete once construction finishes. Calculate chooses between a
 * trilinear value and a power-law sum with exponent 5/3. The power-law sum is used only in
 * advanced mode, and only when it is not larger than the trilinear value. Validate then flags any
 * interaction above 1.
 */
using System;
using System.ComponentModel;
using DALRONO.TORMEREX.Shared;
using InteractionResult = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.InterctionResult.Interaction;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    [Serializable]
    public class Interaction : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the outputs: Calculate and Validate write to this object, not to this class's own
        /// Exponent, Interact and IsTrilinearInteraction properties.
        /// </summary>
        public readonly InteractionResult result;

        public double Exponent { get; set; }

        public double MaxTensionDCR { get; set; }

        public double MaxShearDCR { get; set; }

        public double Interact { get; set; }

        public bool isAdvanced { get; set; }

        public bool IsTrilinearInteraction { get; set; }

        public Interaction(double TensionDCR, double ShearDCR, bool isAdvanced)
        {
            MaxTensionDCR = TensionDCR;
            MaxShearDCR = ShearDCR;
            result = new InteractionResult();
            this.isAdvanced = isAdvanced;
            // Calculate must run before Validate, because Validate reads result.Interact.
            Calculate();
            Validate();
        }

        /// <summary>
        /// General interaction
        /// </summary>
        public void Calculate()
        {
            double value = ComputeTrilinearInteraction();
            // For example, tension 0.5 and shear 0.5 give about 0.630 here against a trilinear
            // 0.833, so advanced mode reports 0.630.
            double advancedCheck = Math.Pow(MaxTensionDCR, 1.6666666666666667) + Math.Pow(MaxShearDCR, 1.6666666666666667);

            //to check for normal
            if (!isAdvanced)
            {
                result.Interact = value;
                result.Exponent = 1.2;
                result.IsTrilinearInteraction = false;
            }
            //to check advanced interaction
            else if (advancedCheck <= value)
            {
                result.Interact = advancedCheck;
                // Reports 1.667, while the sum above still used the unrounded exponent.
                result.Exponent = Math.Round(1.6666666666666667, 3);
                result.IsTrilinearInteraction = true;
            }
            else
            {
                result.Interact = value;
                result.Exponent = 1.2;
                result.IsTrilinearInteraction = false;
            }

            // Need to round off in some scenario (SD-5948)
            result.Interact = Math.Round(result.Interact, 6);
        }

        /// <summary>
        /// Compute curved interaction
        /// </summary>
        private double ComputeCurvedInteraction()
        {
            // A zero ratio returns 0 unless the selected preset is AS3597_2020.
            if (MaxTensionDCR == 0 || MaxShearDCR == 0)
            {
                if (!(Globals.Default.SelectedDesignPreset.Equals(DesignPresets.AS3597_2020)))
                {
                    return 0;
                }
            }

            // Adds each ratio raised to the Exponent property.
            return Math.Pow(MaxTensionDCR, Exponent) + Math.Pow(MaxShearDCR, Exponent);
        }

        /// <summary>
        /// Compute trilinear interaction
        /// </summary>
        private double ComputeTrilinearInteraction()
        {
            // A zero ratio gives 0 under every preset except AS3597_2020, which falls through to
            // the cases below.
            if (MaxTensionDCR == 0 || MaxShearDCR == 0)
            {
               if (!(Globals.Default.SelectedDesignPreset.Equals(DesignPresets.AS3597_2020)))
                {
                    return 0;
                }
            }

            // When both ratios are above 0.2, the result is their sum divided by 1.2; for example,
            // 0.5 and 0.4 give 0.75.
            if (MaxTensionDCR > 0.2 && MaxShearDCR > 0.2)
            {
                return Case3();
            }

            // When both ratios are at or below 0.2, the larger one governs.
            if (MaxTensionDCR <= 0.2 && MaxShearDCR <= 0.2)
            {
                return Case4();
            }

            // Reaching here means exactly one ratio is above 0.2; when tension is the low one,
            // shear governs, and the next check is the mirror case.
            if (MaxTensionDCR <= 0.2)
            {
                return Case2();
            }

            if (MaxShearDCR <= 0.2)
            {
                return Case1();
            }

            return 0;
        }

        private double Case1()
        {
            return MaxTensionDCR;
        }

        private double Case2()
        {
            return MaxShearDCR;
        }

        private double Case3()
        {
            return (MaxTensionDCR + MaxShearDCR) / 1.2;
        }

        private double Case4()
        {
            return Math.Max(MaxTensionDCR, MaxShearDCR);
        }

        private void Validate()
        {
            // A value of exactly 1 still passes.
            if (result.Interact <= 1)
            {
                result.IsValid = true;
            }
            else
            {
                result.IsValid = false;
                result.Validations.Add("Warning: Interaction check is not satisfied.");
            }
        }

        #region INotifyPropertyChanged
        /// <summary>
        /// Keeps subscribed handlers out of the serialized state of this serializable class.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName: propertyName));
        }
        #endregion
    }
}
