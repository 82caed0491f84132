namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters
{
    /// <summary>
    /// Chapter 2 - Notation and Definitions
    /// </summary>
    public static partial class ACI31819CH02
    {
        /// <summary>
        /// Notation - Mc
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_Mc => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "Mc",
            NotationHTML = "<em>M<sub>c</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - Mcr
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_Mcr => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "Mcr",
            NotationHTML = "<em>M<sub>cr</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - Mcre
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_Mcre => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "Mcre",
            NotationHTML = "<em>M<sub>cre</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - Mmax
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_Mmax => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "Mmax",
            NotationHTML = "<em>M<sub>max</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - Mn
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_Mn => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "Mn",
            NotationHTML = "<em>M<sub>n</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - Mnb
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_Mnb => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "Mnb",
            NotationHTML = "<em>M<sub>nb</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - Mnc
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_Mnc => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "Mnc",
            NotationHTML = "<em>M<sub>nc</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - Mpr
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_Mpr => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "Mpr",
            NotationHTML = "<em>M<sub>pr</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - Msa
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_Msa => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "Msa",
            NotationHTML = "<em>M<sub>sa</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - Msc
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_Msc => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "Msc",
            NotationHTML = "<em>M<sub>sc</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - Mu
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_Mu => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "Mu",
            NotationHTML = "<em>M<sub>u</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - Mua
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_Mua => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "Mua",
            NotationHTML = "<em>M<sub>ua</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - M1
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_M1 => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "M1",
            NotationHTML = "<em>M<sub>1</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - M1ns
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_M1ns => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "M1ns",
            NotationHTML = "<em>M<sub>1ns</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - M1s
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_M1s => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "M1s",
            NotationHTML = "<em>M<sub>1s</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - M2
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_M2 => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "M2",
            NotationHTML = "<em>M<sub>2</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - M2,min
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_M2min => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "M2,min",
            NotationHTML = "<em>M<sub>2,min</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - M2ns
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_M2ns => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "M2ns",
            NotationHTML = "<em>M<sub>2ns</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - M2s
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_M2s => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "M2s",
            NotationHTML = "<em>M<sub>2s</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - n
        /// </summary>
        public static Data.Models.Evaluations.Variable<int> ACI_n => new Data.Models.Evaluations.Variable<int>
        {
            Notation = "n",
            NotationHTML = "<em>n</em>",
            Defintion = $"..TODO.., Unitless",
            Value = 0
        };

        /// <summary>
        /// Notation - nl
        /// </summary>
        public static Data.Models.Evaluations.Variable<int> ACI_nl => new Data.Models.Evaluations.Variable<int>
        {
            Notation = "nl",
            NotationHTML = "<em>n<sub>l</sub></em>",
            Defintion = $"..TODO.., Unitless",
            Value = 0
        };

        /// <summary>
        /// Notation - ns
        /// </summary>
        public static Data.Models.Evaluations.Variable<int> ACI_ns => new Data.Models.Evaluations.Variable<int>
        {
            Notation = "ns",
            NotationHTML = "<em>n<sub>s</sub></em>",
            Defintion = $"..TODO.., Unitless",
            Value = 0
        };
        
        /// <summary>
        /// Notation - nt
        /// </summary>
        public static Data.Models.Evaluations.Variable<float> ACI_nt => new Data.Models.Evaluations.Variable<float>
        {
            Notation = "nt",
            NotationHTML = "<em>n<sub>t</sub></em>",
            Defintion = $"..TODO.., Unitless",
            Value = 0f
        };

        /// <summary>
        /// Notation - N
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_N => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "N",
            NotationHTML = "<em>N</em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Na
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Na => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Na",
            NotationHTML = "<em>N<sub>a</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nag
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nag => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nag",
            NotationHTML = "<em>N<sub>ag</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nb
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nb => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nb",
            NotationHTML = "<em>N<sub>b</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nba
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nba => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nba",
            NotationHTML = "<em>N<sub>ba</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nc
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nc => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nc",
            NotationHTML = "<em>N<sub>c</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Ncb
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Ncb => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Ncb",
            NotationHTML = "<em>N<sub>cb</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Ncbg
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Ncbg => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Ncbg",
            NotationHTML = "<em>N<sub>cbg</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Ncp
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Ncp => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Ncp",
            NotationHTML = "<em>N<sub>cp</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Ncpg
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Ncpg => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Ncpg",
            NotationHTML = "<em>N<sub>cpg</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nn
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nn => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nn",
            NotationHTML = "<em>N<sub>n</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Np
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Np => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Np",
            NotationHTML = "<em>N<sub>p</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Npn
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Npn => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Npn",
            NotationHTML = "<em>N<sub>pn</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nsa
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nsa => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nsa",
            NotationHTML = "<em>N<sub>sa</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nsb
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nsb => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nsb",
            NotationHTML = "<em>N<sub>sb</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nsbg
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nsbg => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nsbg",
            NotationHTML = "<em>N<sub>sbg</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nu
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nu => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nu",
            NotationHTML = "<em>N<sub>u</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nua
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nua => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nua",
            NotationHTML = "<em>N<sub>ua</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nua,g
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nuag => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nua,g",
            NotationHTML = "<em>N<sub>ua,g</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nua,i
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nuai => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nua,i",
            NotationHTML = "<em>N<sub>ua,i</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nua,s
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nuas => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nua,s",
            NotationHTML = "<em>N<sub>ua,s</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nua,s,i
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nuasi => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nua,s,i",
            NotationHTML = "<em>N<sub>ua,s,i</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nuc
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nuc => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nuc",
            NotationHTML = "<em>N<sub>uc</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Nuc,max
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Nucmax => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Nuc,max",
            NotationHTML = "<em>N<sub>uc,max</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - pcp
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Length> ACI_pcp => new Data.Models.Evaluations.Variable<UnitsNet.Length>
        {
            Notation = "pcp",
            NotationHTML = "<em>p<sub>cp</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Millimeter}",
            Value = UnitsNet.Length.Zero
        };

        /// <summary>
        /// Notation - ph
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Length> ACI_ph => new Data.Models.Evaluations.Variable<UnitsNet.Length>
        {
            Notation = "ph",
            NotationHTML = "<em>p<sub>h</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Millimeter}",
            Value = UnitsNet.Length.Zero
        };

        /// <summary>
        /// Notation - Pa
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Pa => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Pa",
            NotationHTML = "<em>P<sub>a</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Pc
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Pc => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Pc",
            NotationHTML = "<em>P<sub>c</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Pn
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Pn => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Pn",
            NotationHTML = "<em>P<sub>n</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Pn,max
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Pnmax => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Pn,max",
            NotationHTML = "<em>P<sub>n,max</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Pnt
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Pnt => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Pnt",
            NotationHTML = "<em>P<sub>nt</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Pnt,max
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Pntmax => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Pnt,max",
            NotationHTML = "<em>P<sub>nt,max</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Po
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Po => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Po",
            NotationHTML = "<em>P<sub>o</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Ppu
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Ppu => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Ppu",
            NotationHTML = "<em>P<sub>pu</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Ps
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Ps => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Ps",
            NotationHTML = "<em>P<sub>s</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Pu
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_Pu => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "Pu",
            NotationHTML = "<em>P<sub>u</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - Pδ
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_Pdelta => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "Pδ",
            NotationHTML = "<em>P<sub>δ</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - PΔ
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Torque> ACI_PDelta => new Data.Models.Evaluations.Variable<UnitsNet.Torque>
        {
            Notation = "PΔ",
            NotationHTML = "<em>PΔ</em>",
            Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.KilonewtonMeter}",
            Value = UnitsNet.Torque.Zero
        };

        /// <summary>
        /// Notation - qu
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Pressure> ACI_qu => new Data.Models.Evaluations.Variable<UnitsNet.Pressure>
        {
            Notation = "qu",
            NotationHTML = "<em>q<sub>u</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.PressureUnit.PoundForcePerSquareFoot}",
            Value = UnitsNet.Pressure.FromPoundsForcePerSquareFoot(0)
        };

        /// <summary>
        /// Notation - Q
        /// </summary>
        public static Data.Models.Evaluations.Variable<double> ACI_Q => new Data.Models.Evaluations.Variable<double>
        {
            Notation = "Q",
            NotationHTML = "<em>Q</em>",
            Defintion = $"..TODO.., Unitless",
            Value = 0
        };

        /// <summary>
        /// Notation - r
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Length> ACI_r => new Data.Models.Evaluations.Variable<UnitsNet.Length>
        {
            Notation = "r",
            NotationHTML = "<em>r</em>",
            Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Millimeter}",
            Value = UnitsNet.Length.Zero
        };

        /// <summary>
        /// Notation - rb
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Length> ACI_rb => new Data.Models.Evaluations.Variable<UnitsNet.Length>
        {
            Notation = "rb",
            NotationHTML = "<em>r<sub>b</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Millimeter}",
            Value = UnitsNet.Length.Zero
        };

        /// <summary>
        /// Notation - R
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Force> ACI_R => new Data.Models.Evaluations.Variable<UnitsNet.Force>
        {
            Notation = "R",
            NotationHTML = "<em>R</em>",
            Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.Kilonewton}",
            Value = UnitsNet.Force.Zero
        };

        /// <summary>
        /// Notation - s
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Length> ACI_s => new Data.Models.Evaluations.Variable<UnitsNet.Length>
        {
            Notation = "s",
            NotationHTML = "<em>s</em>",
            Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Millimeter}",
            Value = UnitsNet.Length.Zero
        };

        /// <summary>
        /// Notation - s,i
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Length> ACI_si => new Data.Models.Evaluations.Variable<UnitsNet.Length>
        {
            Notation = "si",
            NotationHTML = "<em>s<sub>i</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Millimeter}",
            Value = UnitsNet.Length.Zero
        };

        /// <summary>
        /// Notation - s,o
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Length> ACI_so => new Data.Models.Evaluations.Variable<UnitsNet.Length>
        {
            Notation = "so",
            NotationHTML = "<em>s<sub>o</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Millimeter}",
            Value = UnitsNet.Length.Zero
        };

        /// <summary>
        /// Notation - ss
        /// </summary>
        public static Data.Models.Evaluations.Variable<UnitsNet.Pressure> ACI_ss => new Data.Models.Evaluations.Variable<UnitsNet.Pressure>
        {
            Notation = "ss",
            NotationHTML = "<em>s<sub>s</sub></em>",
            Defintion = $"..TODO.., {UnitsNet.Units.PressureUnit.PoundForcePerSquareFoot}",
            Value = UnitsNet.Pressure.Zero
        };
    }
}
