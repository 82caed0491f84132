/*
 * Supplies fixed reference data for ACI318 2019 design: a catalogue of reinforcing bars,
 * prestressing strands, wires and bars, and welded wire sizes, plus two constants that depend on
 * the unit system. All members are static and keep no state, so nothing is shared between calls
 * and they can be called in any order. GetReinforcements builds every entry from UnitsNet
 * quantities given in inch-pound units, and callers convert through the quantities themselves. The
 * constant methods take the project's own UnitSystem enum, aliased above because UnitsNet defines
 * a type of the same name, and switch on it to pick a number.
 */
using System.Collections.Generic;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Products.Components.Inserts;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;
using UnitsNet.Units;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters
{
    /// <summary>
    /// Static class with no fields: each call builds or returns its value afresh. There is no
    /// cached state to reset when a table row or a constant is edited, and calls from several
    /// threads touch nothing in common.
    /// </summary>
    public static class ACI31819Appendix
    {
        #region Reinforcements

        /// <summary>
        /// Returns the whole catalogue as one flat list in source order: ASTM deformed bars No 3
        /// through No 18, prestressing strands and wire, plain and deformed prestressing bars, then
        /// WRI plain (W) and deformed (D) wire. Rows of one family share a Description string, the
        /// only field that groups them. ASTM groups run from small to large and WRI groups from
        /// large to small, so the first match of a family is its smallest ASTM size but its largest
        /// WRI size. In every WRI row the area is the size number over 100; for example, W10.5 has
        /// 0.105 in².
        /// </summary>
        public static List<Rebar> GetReinforcements()
        {
            // A new list of new Rebar objects is built on each call, so a caller may sort, filter
            // or edit the result without changing what later calls return. Values are in inches,
            // square inches and pounds-force per foot, and NominalWeight is a force per length, so
            // mass per length needs a division by gravity. DisplaySize is a label, not a key.
            // Three grade 270 rows read 1/2 inch at 0.500, 0.520 and 0.563 in, the four wire rows
            // all read X, and 0.375 in occurs under three Descriptions. A lookup should therefore
            // compare Description and NominalDiameter, and it can still return more than one row.
            return new List<Rebar>()
            {
                #region ASTM STANDARD REINFORCING BARS

                new Rebar() { Description = "ASTM STANDARD REINFORCING BARS", DisplaySize = "No 3", NominalDiameter = Length.FromInches(0.375), CrossSectionalArea = Area.FromSquareInches(0.11), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.376), },
                new Rebar() { Description = "ASTM STANDARD REINFORCING BARS", DisplaySize = "No 4", NominalDiameter = Length.FromInches(0.500), CrossSectionalArea = Area.FromSquareInches(0.20), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.668), },
                new Rebar() { Description = "ASTM STANDARD REINFORCING BARS", DisplaySize = "No 5", NominalDiameter = Length.FromInches(0.625), CrossSectionalArea = Area.FromSquareInches(0.31), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(1.043), },
                new Rebar() { Description = "ASTM STANDARD REINFORCING BARS", DisplaySize = "No 6", NominalDiameter = Length.FromInches(0.750), CrossSectionalArea = Area.FromSquareInches(0.44), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(1.502), },
                new Rebar() { Description = "ASTM STANDARD REINFORCING BARS", DisplaySize = "No 7", NominalDiameter = Length.FromInches(0.875), CrossSectionalArea = Area.FromSquareInches(0.60), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(2.044), },
                new Rebar() { Description = "ASTM STANDARD REINFORCING BARS", DisplaySize = "No 8", NominalDiameter = Length.FromInches(1.000), CrossSectionalArea = Area.FromSquareInches(0.79), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(2.670), },
                new Rebar() { Description = "ASTM STANDARD REINFORCING BARS", DisplaySize = "No 9", NominalDiameter = Length.FromInches(1.128), CrossSectionalArea = Area.FromSquareInches(1.00), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(3.400), },
                new Rebar() { Description = "ASTM STANDARD REINFORCING BARS", DisplaySize = "No 10", NominalDiameter = Length.FromInches(1.270), CrossSectionalArea = Area.FromSquareInches(1.27), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(4.303), },
                new Rebar() { Description = "ASTM STANDARD REINFORCING BARS", DisplaySize = "No 11", NominalDiameter = Length.FromInches(1.410), CrossSectionalArea = Area.FromSquareInches(1.56), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(5.313), },
                new Rebar() { Description = "ASTM STANDARD REINFORCING BARS", DisplaySize = "No 14", NominalDiameter = Length.FromInches(1.693), CrossSectionalArea = Area.FromSquareInches(2.25), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(7.650), },
                new Rebar() { Description = "ASTM STANDARD REINFORCING BARS", DisplaySize = "No 18", NominalDiameter = Length.FromInches(2.257), CrossSectionalArea = Area.FromSquareInches(4.00), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(13.600), },

                #endregion

                #region ASTM STANDARD PRESTRESSING STRANDS

                new Rebar() { Description = "ASTM STANDARD PRESTRESSING SEVEN-WIRE STRANDS GRADE 250", DisplaySize = "1/4\"", NominalDiameter = Length.FromInches(0.250), CrossSectionalArea = Area.FromSquareInches(0.036), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.122), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING SEVEN-WIRE STRANDS GRADE 250", DisplaySize = "5/16\"", NominalDiameter = Length.FromInches(0.313), CrossSectionalArea = Area.FromSquareInches(0.058), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.197), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING SEVEN-WIRE STRANDS GRADE 250", DisplaySize = "3/8\"", NominalDiameter = Length.FromInches(0.375), CrossSectionalArea = Area.FromSquareInches(0.080), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.272), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING SEVEN-WIRE STRANDS GRADE 250", DisplaySize = "7/16\"", NominalDiameter = Length.FromInches(0.438), CrossSectionalArea = Area.FromSquareInches(0.108), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.367), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING SEVEN-WIRE STRANDS GRADE 250", DisplaySize = "1/2\"", NominalDiameter = Length.FromInches(0.500), CrossSectionalArea = Area.FromSquareInches(0.144), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.490), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING SEVEN-WIRE STRANDS GRADE 250", DisplaySize = "5/8\"", NominalDiameter = Length.FromInches(0.600), CrossSectionalArea = Area.FromSquareInches(0.216), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.737), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING SEVEN-WIRE STRANDS GRADE 270", DisplaySize = "3/8\"", NominalDiameter = Length.FromInches(0.375), CrossSectionalArea = Area.FromSquareInches(0.085), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.290), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING SEVEN-WIRE STRANDS GRADE 270", DisplaySize = "7/16\"", NominalDiameter = Length.FromInches(0.438), CrossSectionalArea = Area.FromSquareInches(0.115), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.390), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING SEVEN-WIRE STRANDS GRADE 270", DisplaySize = "1/2\"", NominalDiameter = Length.FromInches(0.500), CrossSectionalArea = Area.FromSquareInches(0.153), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.520), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING SEVEN-WIRE STRANDS GRADE 270", DisplaySize = "1/2\"", NominalDiameter = Length.FromInches(0.520), CrossSectionalArea = Area.FromSquareInches(0.167), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.570), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING SEVEN-WIRE STRANDS GRADE 270", DisplaySize = "1/2\"", NominalDiameter = Length.FromInches(0.563), CrossSectionalArea = Area.FromSquareInches(0.192), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.650), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING SEVEN-WIRE STRANDS GRADE 270", DisplaySize = "5/8\"", NominalDiameter = Length.FromInches(0.600), CrossSectionalArea = Area.FromSquareInches(0.217), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.740), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING SEVEN-WIRE STRANDS GRADE 270", DisplaySize = "5/8\"", NominalDiameter = Length.FromInches(0.620), CrossSectionalArea = Area.FromSquareInches(0.231), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.780), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING SEVEN-WIRE STRANDS GRADE 270", DisplaySize = "5/8\"", NominalDiameter = Length.FromInches(0.700), CrossSectionalArea = Area.FromSquareInches(0.294), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(1.000), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING WIRE", DisplaySize = "X", NominalDiameter = Length.FromInches(0.192), CrossSectionalArea = Area.FromSquareInches(0.029), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.098), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING WIRE", DisplaySize = "X", NominalDiameter = Length.FromInches(0.196), CrossSectionalArea = Area.FromSquareInches(0.030), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.102), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING WIRE", DisplaySize = "X", NominalDiameter = Length.FromInches(0.250), CrossSectionalArea = Area.FromSquareInches(0.049), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.170), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING WIRE", DisplaySize = "X", NominalDiameter = Length.FromInches(0.276), CrossSectionalArea = Area.FromSquareInches(0.060), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.204), },

                #endregion

                #region ASTM STANDARD PRESTRESSING BARS TYPE I PLAIN
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING BAR TYPE I PLAIN", DisplaySize = "3/4\"", NominalDiameter = Length.FromInches(0.750), CrossSectionalArea = Area.FromSquareInches(0.44), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(1.50), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING BAR TYPE I PLAIN", DisplaySize = "7/8\"", NominalDiameter = Length.FromInches(0.875), CrossSectionalArea = Area.FromSquareInches(0.60), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(2.04), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING BAR TYPE I PLAIN", DisplaySize = "1\"", NominalDiameter = Length.FromInches(1.000), CrossSectionalArea = Area.FromSquareInches(0.78), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(2.67), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING BAR TYPE I PLAIN", DisplaySize = "1-1/8\"", NominalDiameter = Length.FromInches(1.125), CrossSectionalArea = Area.FromSquareInches(0.99), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(3.38), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING BAR TYPE I PLAIN", DisplaySize = "1-1/4\"", NominalDiameter = Length.FromInches(1.250), CrossSectionalArea = Area.FromSquareInches(1.23), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(4.17), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING BAR TYPE I PLAIN", DisplaySize = "1-3/8\"", NominalDiameter = Length.FromInches(1.375), CrossSectionalArea = Area.FromSquareInches(1.48), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(5.05), },

                #endregion

                #region ASTM STANDARD PRESTRESSING BARS TYPE II DEFORMED
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING BAR TYPE II DEFORMED", DisplaySize = "5/8\"", NominalDiameter = Length.FromInches(0.625), CrossSectionalArea = Area.FromSquareInches(0.28), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.98), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING BAR TYPE II DEFORMED", DisplaySize = "3/4\"", NominalDiameter = Length.FromInches(0.750), CrossSectionalArea = Area.FromSquareInches(0.42), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(1.49), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING BAR TYPE II DEFORMED", DisplaySize = "1\"", NominalDiameter = Length.FromInches(1.000), CrossSectionalArea = Area.FromSquareInches(0.85), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(3.01), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING BAR TYPE II DEFORMED", DisplaySize = "1-1/4\"", NominalDiameter = Length.FromInches(1.250), CrossSectionalArea = Area.FromSquareInches(1.25), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(4.39), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING BAR TYPE II DEFORMED", DisplaySize = "1-3/8\"", NominalDiameter = Length.FromInches(1.375), CrossSectionalArea = Area.FromSquareInches(1.58), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(5.56), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING BAR TYPE II DEFORMED", DisplaySize = "1-3/4\"", NominalDiameter = Length.FromInches(1.750), CrossSectionalArea = Area.FromSquareInches(2.58), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(9.10), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING BAR TYPE II DEFORMED", DisplaySize = "2-1/2\"", NominalDiameter = Length.FromInches(2.500), CrossSectionalArea = Area.FromSquareInches(5.16), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(18.20), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING BAR TYPE II DEFORMED", DisplaySize = "3\"", NominalDiameter = Length.FromInches(3.000), CrossSectionalArea = Area.FromSquareInches(6.85), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(24.09), },
                new Rebar() { Description = "ASTM STANDARD PRESTRESSING BAR TYPE II DEFORMED", DisplaySize = "3", NominalDiameter = Length.FromInches(3.000), CrossSectionalArea = Area.FromSquareInches(6.85), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(24.09), },

                #endregion

                #region WRI STANDARD WIRE REINFORCEMENT WELDED STANDARD PLAIN AND DEFORMED

                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W31", NominalDiameter = Length.FromInches(0.628), CrossSectionalArea = Area.FromSquareInches(0.31), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(1.054), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W30", NominalDiameter = Length.FromInches(0.618), CrossSectionalArea = Area.FromSquareInches(0.3), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(1.02), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W28", NominalDiameter = Length.FromInches(0.597), CrossSectionalArea = Area.FromSquareInches(0.28), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.952), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W26", NominalDiameter = Length.FromInches(0.575), CrossSectionalArea = Area.FromSquareInches(0.26), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.884), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W24", NominalDiameter = Length.FromInches(0.553), CrossSectionalArea = Area.FromSquareInches(0.24), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.816), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W22", NominalDiameter = Length.FromInches(0.529), CrossSectionalArea = Area.FromSquareInches(0.22), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.748), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W20", NominalDiameter = Length.FromInches(0.505), CrossSectionalArea = Area.FromSquareInches(0.20), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.680), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W18", NominalDiameter = Length.FromInches(0.479), CrossSectionalArea = Area.FromSquareInches(0.18), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.612), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W16", NominalDiameter = Length.FromInches(0.451), CrossSectionalArea = Area.FromSquareInches(0.16), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.544), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W14", NominalDiameter = Length.FromInches(0.422), CrossSectionalArea = Area.FromSquareInches(0.14), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.476), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W12", NominalDiameter = Length.FromInches(0.391), CrossSectionalArea = Area.FromSquareInches(0.12), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.408), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W11", NominalDiameter = Length.FromInches(0.374), CrossSectionalArea = Area.FromSquareInches(0.11), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.374), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W10.5", NominalDiameter = Length.FromInches(0.366), CrossSectionalArea = Area.FromSquareInches(0.105), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.357), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W10", NominalDiameter = Length.FromInches(0.357), CrossSectionalArea = Area.FromSquareInches(0.10), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.340), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W9.5", NominalDiameter = Length.FromInches(0.348), CrossSectionalArea = Area.FromSquareInches(0.095), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.323), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W9", NominalDiameter = Length.FromInches(0.338), CrossSectionalArea = Area.FromSquareInches(0.09), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.306), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W8.5", NominalDiameter = Length.FromInches(0.329), CrossSectionalArea = Area.FromSquareInches(0.085), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.289), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W8", NominalDiameter = Length.FromInches(0.319), CrossSectionalArea = Area.FromSquareInches(0.080), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.272), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W7.5", NominalDiameter = Length.FromInches(0.309), CrossSectionalArea = Area.FromSquareInches(0.075), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.255), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W7", NominalDiameter = Length.FromInches(0.299), CrossSectionalArea = Area.FromSquareInches(0.070), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.238), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W6.5", NominalDiameter = Length.FromInches(0.288), CrossSectionalArea = Area.FromSquareInches(0.065), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.221), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W6", NominalDiameter = Length.FromInches(0.276), CrossSectionalArea = Area.FromSquareInches(0.060), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.204), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W5.5", NominalDiameter = Length.FromInches(0.265), CrossSectionalArea = Area.FromSquareInches(0.055), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.187), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W5", NominalDiameter = Length.FromInches(0.252), CrossSectionalArea = Area.FromSquareInches(0.050), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.170), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W4.5", NominalDiameter = Length.FromInches(0.239), CrossSectionalArea = Area.FromSquareInches(0.045), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.153), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W4", NominalDiameter = Length.FromInches(0.226), CrossSectionalArea = Area.FromSquareInches(0.040), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.136), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W3.5", NominalDiameter = Length.FromInches(0.211), CrossSectionalArea = Area.FromSquareInches(0.035), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.119), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W3", NominalDiameter = Length.FromInches(0.195), CrossSectionalArea = Area.FromSquareInches(0.030), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.102), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W2.9", NominalDiameter = Length.FromInches(0.192), CrossSectionalArea = Area.FromSquareInches(0.029), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.098), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W2.5", NominalDiameter = Length.FromInches(0.178), CrossSectionalArea = Area.FromSquareInches(0.025), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.085), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W2", NominalDiameter = Length.FromInches(0.160), CrossSectionalArea = Area.FromSquareInches(0.020), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.068), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT PLAIN", DisplaySize = "W1.4", NominalDiameter = Length.FromInches(0.134), CrossSectionalArea = Area.FromSquareInches(0.014), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.049), },

                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D31", NominalDiameter = Length.FromInches(0.628), CrossSectionalArea = Area.FromSquareInches(0.31), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(1.054), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D30", NominalDiameter = Length.FromInches(0.618), CrossSectionalArea = Area.FromSquareInches(0.3), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(1.02), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D28", NominalDiameter = Length.FromInches(0.597), CrossSectionalArea = Area.FromSquareInches(0.28), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.952), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D26", NominalDiameter = Length.FromInches(0.575), CrossSectionalArea = Area.FromSquareInches(0.26), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.884), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D24", NominalDiameter = Length.FromInches(0.553), CrossSectionalArea = Area.FromSquareInches(0.24), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.816), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D22", NominalDiameter = Length.FromInches(0.529), CrossSectionalArea = Area.FromSquareInches(0.220), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.748), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D20", NominalDiameter = Length.FromInches(0.505), CrossSectionalArea = Area.FromSquareInches(0.20), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.680), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D18", NominalDiameter = Length.FromInches(0.479), CrossSectionalArea = Area.FromSquareInches(0.18), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.612), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D16", NominalDiameter = Length.FromInches(0.451), CrossSectionalArea = Area.FromSquareInches(0.16), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.544), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D14", NominalDiameter = Length.FromInches(0.422), CrossSectionalArea = Area.FromSquareInches(0.14), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.476), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D12", NominalDiameter = Length.FromInches(0.391), CrossSectionalArea = Area.FromSquareInches(0.12), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.408), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D11", NominalDiameter = Length.FromInches(0.374), CrossSectionalArea = Area.FromSquareInches(0.11), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.374), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D10", NominalDiameter = Length.FromInches(0.357), CrossSectionalArea = Area.FromSquareInches(0.10), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.340), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D9", NominalDiameter = Length.FromInches(0.338), CrossSectionalArea = Area.FromSquareInches(0.09), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.306), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D8", NominalDiameter = Length.FromInches(0.319), CrossSectionalArea = Area.FromSquareInches(0.080), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.272), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D7", NominalDiameter = Length.FromInches(0.299), CrossSectionalArea = Area.FromSquareInches(0.070), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.238), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D6", NominalDiameter = Length.FromInches(0.276), CrossSectionalArea = Area.FromSquareInches(0.060), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.204), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D5", NominalDiameter = Length.FromInches(0.252), CrossSectionalArea = Area.FromSquareInches(0.050), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.170), },
                new Rebar() { Description = "WRI STANDARD WIRE REINFORCEMENT DEFORMED", DisplaySize = "D4", NominalDiameter = Length.FromInches(0.226), CrossSectionalArea = Area.FromSquareInches(0.040), NominalWeight = ForcePerLength.FromPoundsForcePerFoot(0.136), },

                #endregion
            };
        }

        #endregion

        #region Api functions

        /// <summary>
        /// Returns 1 for Metric, for Customary and for any other value, so a formula scaled by this
        /// result does not change with the unit system. The switch has the same shape as
        /// EquationConstant176223, so a value specific to one system could go in a single case
        /// without any change to callers or to the method signature.
        /// </summary>
        public static double EquationConstant176221(UnitSystem us)
        {
            // Matches only the two named enum members. Any other value, including an integer cast
            // to UnitSystem with no named member behind it, matches neither case and goes on to
            // the return after the switch.
            switch (us)
            {
                // Metric callers pass lengths and forces in the metric form of the formula; the
                // factor returned for them equals the Customary one.
                case UnitSystem.Metric:
                    // Multiplying by 1 leaves the metric expression unchanged; for example, 1 ×
                    // 250 stays 250, so the caller's own unit handling decides the final
                    // magnitude.
                    return 1;
                // Customary callers work in inch-pound values, which match the units of the
                // GetReinforcements table.
                case UnitSystem.Customary:
                    // Returns 1 here too. Swapping the two systems by mistake therefore has no
                    // effect on this factor, unlike EquationConstant176223, where the same swap
                    // changes the result.
                    return 1;
            }

            // Fallback for unmatched values. It equals both case results, so for this method no
            // input value, named or not, ever changes the outcome, and no exception is raised.
            return 1;
        }

        /// <summary>
        /// Picks a different constant for each unit system: 3.9 for Metric and 16 for Customary.
        /// Because the value differs, the caller must pass the same UnitSystem used for the
        /// formula's other inputs. Passing Customary with metric inputs, for example, scales the
        /// result by 16 instead of 3.9, which makes it about 4.1 times larger (16 / 3.9 ≈ 4.10).
        /// </summary>
        public static double EquationConstant176223(UnitSystem us)
        {
            // Same dispatch as in EquationConstant176221: only the two named members are matched,
            // and every other value skips to the return after the switch.
            switch (us)
            {
                // Metric branch; the value returned here must stay consistent with the metric form
                // of whatever expression the caller scales with it.
                case UnitSystem.Metric:
                    // Returns 3.9 as a double, so a caller multiplying a metric quantity of 10
                    // gets 39 before any further factors are applied.
                    return 3.9;
                // Customary branch, used together with inch-pound inputs such as the values in
                // GetReinforcements.
                case UnitSystem.Customary:
                    // Returns 16, so the same input of 10 gives 160 here against 39 in the metric
                    // branch, a ratio of about 4.1 between the two systems.
                    return 16;
            }

            // Unmatched values return 0 rather than either constant, unlike
            // EquationConstant176221, which returns 1. Under double arithmetic, a product with
            // this result becomes 0 and a division by it gives infinity or NaN, and no exception
            // is thrown in either case.
            return 0;
        }

        #endregion

    }
}
