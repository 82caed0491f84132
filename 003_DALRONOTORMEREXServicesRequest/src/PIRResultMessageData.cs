/*
 * Carries the outcome of a post-installed rebar calculation for display and reporting: computed
 * lengths and factors, separate sets of fields with a PIR prefix, a CIR prefix or a CastIn suffix,
 * echoed inputs such as temperatures, coatings and spacing, then cover-page details, selection
 * names, images and option texts. It is filled from the business-layer PIRResultMessage by a JSON
 * round trip and holds no logic of its own.
 */
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.Messages;

namespace DALRONO.TORMEREX.Services.Request
{
    public class PIRResultMessageData
    {
        /// <summary>
        /// This number and DrillingLengthForReport are set independently, and nothing here keeps
        /// the text in step with the value.
        /// </summary>
        public int DrillingLength { get; set; }
        public string DrillingLengthForReport { get; set; }
        public int DevelopmentLength { get; set; }
        public string DevelopmentLengthForReport { get; set; }
        /// <summary>
        /// Only a flag; no list of messages is carried in this class.
        /// </summary>
        public bool HasErrorsAndWarnings { get; set; }
        public double BaseMaterialStrength { get; set; }
        public double Lambda { get; set; }
        public double BarDiameter { get; set; }
        public double YieldStrength { get; set; }
        public double PsiT { get; set; }
        public double PsiE { get; set; }
        public double AreaRatio { get; set; }
        public double PsiS { get; set; }
        /// <summary>
        /// These fields repeat bar diameter, yield, Psi factors and area ratio under a CastIn
        /// suffix, so the two sets may hold different values.
        /// </summary>
        public double BarDiameterCastIn { get; set; }
        public double YieldStrengthCastIn { get; set; }
        public double PsiTCastIn { get; set; }
        public double PsiECastIn { get; set; }
        public double PsiSCastIn { get; set; }
        public double AreaRatioCastIn { get; set; }
        public double YieldingFactor { get; set; }
        public double C1 { get; set; }
        public double Sb { get; set; }
        public double Ktr { get; set; }
        public double VarC { get; set; }
        public double AsRequired { get; set; }
        public double AsProvided { get; set; }
        public double LdMin { get; set; }
        public double LdCalc { get; set; }

        /// <summary>
        /// This text, Ld and Ldrill are strings, so the producer can place any formatted text in
        /// them, and a consumer that needs numbers has to parse them.
        /// </summary>
        public string LdCalcForReport { get; set; }

        public string Ld { get; set; }

        public string Ldrill { get; set; }
        /// <summary>
        /// The unprefixed, PIR and CIR variants of C1, Sb, Cb, VarC, LdCalc and the reinforcement
        /// terms are distinct fields, and filling one fills none of the others.
        /// </summary>
        public double Cb { get; set; }
        public double PIRC1 { get; set; }
        public double PIRSb { get; set; }
        public double PIRAsProvided { get; set; }
        public double Str { get; set; }
        public double Atr { get; set; }
        public double Ntr { get; set; }
        public double PIRCb { get; set; }
        public double PIRVarC { get; set; }
        public double SpliceClassFactor { get; set; }
        public double LstMin { get; set; }
        public double PIRLdCalc { get; set; }
        public double PIRLstCalc { get; set; }

        public string PIRLstCalcForReport { get; set; }
        public double CIRCb { get; set; }
        public double CIRC1 { get; set; }
        public double CIRSb { get; set; }
        public double PIRAtr { get; set; }
        public double PIRStr { get; set; }
        public double PIRNtr { get; set; }
        public double CIRVarC { get; set; }
        public double CIRLdCalc { get; set; }
        public double CIRLstCalc { get; set; }

        public string CIRLstCalcForReport { get; set; }
        public double LdcMin { get; set; }
        public double LscMin { get; set; }
        public double Sbx { get; set; }
        public double Sby { get; set; }
        /// <summary>
        /// YieldExpected is a flag only, while YieldingFactor and IncreasingFactorDuetoYielding are
        /// separate numbers the flag does not reset.
        /// </summary>
        public bool YieldExpected { get; set; }
        public double IncreasingFactorDuetoYielding { get; set; }
        public bool TieReinforcement { get; set; }
        public double MaterialTemperature { get; set; }
        public int AdhesiveTemp { get; set; }
        public double PsiR { get; set; }
        /// <summary>
        /// These strings echo selections as report text beside their numeric or boolean forms
        /// elsewhere in the class.
        /// </summary>
        public string PIRRebarSize { get; set; }
        public string CIRRebarSize { get; set; }
        public string PIRMaterialGrade { get; set; }
        public string CIRMaterialGrade { get; set; }
        public string PIRRebarCoating { get; set; }
        public string CIRRebarCoating { get; set; }
        public string PIRExcessReinforcement { get; set; }
        public string CIRExcessReinforcement { get; set; }
        public double PIRAsRequired { get; set; }
        public double CIRAsProvided { get; set; }
        public double CIRAsRequired { get; set; }
        public bool CalculateTraverseReinforcement { get; set; }
        public double Edge_Distance { get; set; }
        public double Spacing { get; set; }
        public string LoadDirection { get; set; }
        public string SpliceClass { get; set; }

        //cover
        public string ProjectName { get; set; }

        /// <summary>
        /// Cover-page strings are copied across as they are and stay null when the source leaves
        /// them unset.
        /// </summary>
        public string DesignName { get; set; }
        public string Company { get; set; }
        public string ProjectEngineer { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string ProjectAddress { get; set; }
        public string AdditionalComments { get; set; }
        public string ProductVersion { get; set; }
        public string SelectedAnchorName { get; set; }

        public string DisplayNominalDiameter { get; set; }
        public string Material { get; set; }
        /// <summary>
        /// Images arrive as byte arrays; in the JSON round trip they pass as base64 text and are
        /// decoded back to bytes.
        /// </summary>
        public byte[] AnchorImage { get; set; }
        public byte[] InsertImage { get; set; }

        public string DrillMethod { get; set; }
        public string DrillBitDiameter { get; set; }
        public string HoleCondition { get; set; }
        public string BaseMaterialType { get; set; }
        public string ConcreteState { get; set; }
        public double ConcreteCompressiveStrength { get; set; }
        public string DesignMethod { get; set; }
        public string PostInstalledConnectionType { get; set; }
        public string RebarSize { get; set; }
        public string RebarCoating { get; set; }

        /// <summary>
        /// The flag and ExcessReinforcementText are separate, as are TieReinforcement and
        /// TieReinforcementText, so the text is not derived from the flag here.
        /// </summary>
        public bool ExcessReinforcement { get; set; }
        public string ExcessReinforcementText { get; set; }
        public string TieReinforcementText { get; set; }
        public string LoadState { get; set; }
        public byte[] VisualImage { get; set; }
        /// <summary>
        /// The visibility flag and ConcreteCompressiveStrength_LS are independent of
        /// ConcreteCompressiveStrength; this class does not choose between them.
        /// </summary>
        public bool IsCompressiveStrengthVisible { get; set; }
        public double ConcreteCompressiveStrength_LS { get; set; }

        /// <summary>
        /// Under default settings a null source serializes to the JSON literal null and comes back
        /// as a null result, not an empty object.
        /// </summary>
        public static explicit operator PIRResultMessageData(BO.PIRResultMessage v) => JsonConvert.DeserializeObject<PIRResultMessageData>(JsonConvert.SerializeObject(v));
    }
}
