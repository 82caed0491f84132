/*
 * Static helpers with no shared state for ACI 318-19 chapter 25 reinforcement detailing: minimum
 * bar, strand and wire spacing, development length factors and formulas, lap splice lengths, and
 * fixed code remarks. Quantities travel as UnitsNet values, and most methods return the governing
 * value as the larger or smaller of a code floor and a computed term. For tension development,
 * SelectCb, ComputeKtrIndex and ComputeKtr can supply the inputs to ComputeConfinementTerm. Its
 * result and the psi factors then go into ComputeDevelopmentLengthForDeformedBarWire, whose length
 * ComputeDevelopmentLengthTensionDeformed can raise to the 12 in floor.
 */
using System.Collections.Generic;
using System.Linq;
using UnitsNet;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;
using Density = UnitsNet.Density;
using Math = System.Math;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters
{
    public static class ACI31819CH25
    {
		#region Concrete Reinforcement Spacing and Size Limits
		/// <summary>
		/// Determines the required clear spacing between bars in a single layer according to ACI 318-19 Sec. 25.2.1
		/// </summary>
		/// <param name="db">Diameter of reinforcing bar</param>
		/// <param name="dagg">Maximum size of coarse aggregate</param>
		/// <returns>Required Clear Spacing</returns>
		public static Length ClearSpacingSamePlane(Length db, Length dagg)
		{
			// The clear spacing is the largest of 1 in, 4/3 of the aggregate size and the bar
			// diameter. `dagg * 4/3` is read as (dagg*4)/3, so there is no integer division. For
			// example, db 0.75 in and dagg 1 in give max(1, 1.333, 0.75) = 1.333 in.
			var list = new List<Length>
			{
				Length.FromInches(1),
				dagg * 4/3,
				db
			};
			return list.Max();
		}

		public static Length ClearSpacingBetweenLayers()
		{
			// The spacing between layers is a fixed 1 in and does not depend on bar or aggregate
			// size.
			return Length.FromInches(1);
		}

		public static Length ClearSpacingLongitudinal(Length db, Length dagg)
		{
			// The longitudinal spacing is the largest of 1.5 in, 4/3 of dagg and 1.5 db. For
			// example, db 1.128 in and dagg 0.75 in give max(1.5, 1.0, 1.692) = 1.692 in.
			var list = new List<Length>
			{
				Length.FromInches(1.5),
				dagg * 4/3,
				db * 1.5
			};
			return list.Max();
		}

		public static Length CenterToCenterSpacingStrand(Pressure fci, Length db, Length dagg)
		{
			// The strand spacing is the greater of the table value and 4/3 dagg + db. For example,
			// fci 5000 psi, db 0.5 in and dagg 0.75 in give max(1.75, 1.5) = 1.75 in.
			var t254 = Table25_2_4(fci, db);
			var c2c = dagg * 4/3 + db;
			return t254 > c2c ? t254 : c2c;
		}

		/// <summary>
		/// The table gives a special value only when fci is at least 4000 psi and db is 0.5 in or
		/// 0.6 in, matched within a 0.01 in tolerance so rounded diameters still hit. Every other
		/// case falls through to 4 db.
		/// </summary>
		public static Length Table25_2_4(Pressure fci, Length db)
		{
			// fci 4 ksi or greater
			if (fci >= Pressure.FromPoundsForcePerSquareInch(4000))
			{
				if (db.Equals(Length.FromInches(0.5), Length.FromInches(0.01)))
				{
					return Length.FromInches(1.75);
				}
				if (db.Equals(Length.FromInches(0.6), Length.FromInches(0.01)))
				{
					return Length.FromInches(2);
				}
			}
			return db * 4;
		}

		public static Length CenterToCenterSpacingWire(Length db, Length dagg)
		{
			// The wire spacing is the greater of 5 db and 4/3 dagg + db.
			var val1 = db * 5;
			var val2 = dagg * 4/3 + db;
			return val1 > val2 ? val1 : val2;
		}
		#endregion

		public static Remark ReducedVerticalSpacing => new Remark();

		public static Length ClearSpacingShotcrete(Length db, bool isMultiCurtain)
		{
			// Table R20.6.1.3.4
			// Multi-Curtain: Bar spacing > 12 in
			if (isMultiCurtain) return Length.FromInches(12);

			// A single curtain uses the greater of 2.5 in and 6 db. For example, db 0.5 in gives 3
			// in.
			var val1 = Length.FromInches(2.5);
			var val2 = db * 6;
			return val2 > val1 ? val2 : val1;
		}

		public static Length ClearSpacingShotcreteAlt()
		{
			return Length.Zero;
		}

		public static bool Compute2528()
		{
			return false;
		}

		public static bool Compute2529()
		{
			return false;
		}

		public static Length Compute25210()
		{
			return Length.FromInches(3);
		}

		public static Remark Compute252101()
		{
			return new Remark();
		}

		/// <summary>
		/// Each remark method builds a new Remark on every call, so no two callers share an
		/// instance.
		/// </summary>
		public static Remark RemarkOnDevelopmentEmbedment()
		{
			return new Remark
			{
				Statement =
					"Calculated tension or compression in reinforcement at each section of a member shall be developed on each side of that section by embedment length; hook, headed deformed bar, mechanical device, or combination thereof",
				Reference = "ACI 318-19 25.4.1.1"
			};
		}

		public static Remark RemarkOnCompressionHooks()
		{
			return new Remark
			{
				Statement = "Hooks and heads shall not be used to develop bars in compression",
				Reference = "ACI 318-19 25.4.1.2"
			};
		}

		public static Remark RemarkOnDevelopmentLengthFactors()
		{
			return new Remark
			{
				Statement = "Development lengths do not require a strength reduction factor φ",
				Reference = "ACI 318-19 25.4.1.3"
			};
		}

		/// <summary>
		/// The cap of 100 psi on √f'c means that f'c above 10000 psi adds no more strength.
		/// </summary>
		public static Pressure LimitRootFpc(Pressure rootFpc)
		{
			var limitRootFpc = Pressure.FromPoundsForcePerSquareInch(100);

			return rootFpc > limitRootFpc ? limitRootFpc : rootFpc;
		}

		public static Length ComputeDevelopmentLengthTensionDeformed(Length ld)
		{
			Length lb12in = Length.FromInches(12);

			// The tension development length is never less than 12 in.
			return lb12in > ld ? lb12in : ld;
		}

		public static Length ComputeKtr(Length db, Pressure fy, Length Ktr, Length str)
		{
			var halfdb = 0.5 * db;
			var limit1 = Pressure.FromPoundsForcePerSquareInch(80000);
			var limit2 = Length.FromInches(6);

			// Ktr is raised to 0.5 db only when all three hold: fy is at least 80000 psi, str is
			// under 6 in and Ktr is below 0.5 db. For example, db 1 in and Ktr 0.3 in give 0.5 in.
			return fy >= limit1 && str < limit2 && Ktr < halfdb == true ? halfdb : Ktr;
		}

		/// <summary>
		/// The method computes ld = 0.075 · fy/(λ√f'c) · (min(ψtψe, 1.7)·ψs·ψg / confinementTerm) ·
		/// db. The square root is taken of f'c in psi and capped at 100 psi. For example, fy 60000
		/// psi, f'c 4000 psi, λ and every ψ equal to 1, confinementTerm 2.5 and db 1 in give
		/// 0.075·948.7/2.5 ≈ 28.5 in. A confinementTerm of zero makes the division non-finite.
		/// </summary>
		public static Length ComputeDevelopmentLengthForDeformedBarWire(Length db, Pressure fy, Pressure fpc,
			double lambda, double psiT, double psiE, double psiS, double psiG, double confinementTerm)
		{

			var root = LimitRootFpc(Pressure.FromPoundsForcePerSquareInch(Math.Sqrt(fpc.PoundsForcePerSquareInch)));
			var computation1 = 1 * (fy / (lambda * root));
			var computation2 = LimitPsiTandE(psiT, psiE);

			return 0.075 * computation1 * ((computation2 * psiS * psiG) / confinementTerm) * db;
		}

		public static double ComputeConfinementTerm(Length db, Length Ktr, Length cb)
		{
			// The term is (cb + Ktr)/db capped at 2.5, with no lower bound. For example, cb 1.5
			// in, Ktr 0.5 in and db 0.75 in give 2.67, which is capped to 2.5.
			var val = (cb + Ktr) / db;
			return val <= 2.5 ? val : 2.5;
		}

		public static Length SelectCb(Length barCover, Length barSpacing)
		{
			// cb is the smaller of the cover and half the bar spacing, so a bar spacing of 4 in
			// with a cover of 2.5 in gives 2 in.
			var array = barSpacing * 0.5;
			return barCover <= array ? barCover : array;

		}

		public static Length ComputeKtrIndex(bool IncludeKtr, Area area, Length spacing, int count)
		{
			if (IncludeKtr)
			{
				// Ktr is 40·Atr/(s·n) and comes out as a length. For example, Atr 0.22 in², s 6 in
				// and n 4 give 0.367 in. When IncludeKtr is false the result is zero.
				return 40 * area / (spacing * count);
			}

			return Length.Zero;
		}

		/// <summary>
		/// The factor comes from ACI31819CH19.GetLambdaSimple called with false.
		/// </summary>
		public static double GetModificationFactorForConcreteweight(Density cw) => ACI31819CH19.GetLambdaSimple(false);
		public static double GetModificationFactorForReinforcementGrade(Pressure @yield)
		{
			// The grade factor is 1.0 up to 60 ksi, 1.15 above that up to 80 ksi, and 1.3 above 80
			// ksi. For example, 75 ksi gives 1.15.
			if (@yield <= Pressure.FromKilopoundsForcePerSquareInch(60))
			{
				return 1.0;
			}

			return @yield <= Pressure.FromKilopoundsForcePerSquareInch(80) ? 1.15 : 1.3;
		}
		public static double GetModificationFactorForReinforcementCoating(RebarCoating Coating, Length db, Length clearCover, Length clearSpacing)
		{
			// Epoxy and hybrid coatings share the epoxy rule, and every other coating gives 1.0.
			switch (Coating)
			{
				case RebarCoating.Epoxy:
				case RebarCoating.Hybrid:
					return GetFactorForEpoxyCoating(db, clearCover, clearSpacing);
				default:
					return 1.0;
			}
		}

		private static double GetFactorForEpoxyCoating(Length db, Length clearCover, Length clearSpacing)
		{
			var result = 1.2;
			// The factor is 1.5 when either the cover is under 3 db or the clear spacing is under
			// 6 db, and 1.2 otherwise. For example, db 1 in with cover 2 in gives 1.5.
			if (clearCover < 3 * db || clearSpacing < 6 * db)
			{
				result = 1.5;
			}

			return result;
		}

		public static double GetModificationFactorForReinforcementSize(Length db)
		{
			// The size factor is 0.8 for diameters up to and including 0.75 in, and 1.0 for larger
			// bars.
			return db <= Length.FromInches(0.75) ? 0.8 : 1.0;
		}

		/// <summary>
		/// Get the modification factor for casting position in accordance with ACI 318-19 Table 25.4.2.4
		/// </summary>
		/// <param name="castingPosition"></param>
		/// <returns></returns>
		public static double GetModificationFactorForCastingPosition(Length castingPosition)
		{
			// castingPosition is a length, and anything over 12 in raises the factor to 1.3.
			return castingPosition <= Length.FromInches(12) ? 1.0 : 1.3;
		}

		public static double LimitPsiTandE(double psiT, double psiE)
		{
			// The product is capped at 1.7. For example, 1.3·1.5 = 1.95 becomes 1.7.
			var val = psiT * psiE;
			return val <= 1.7 ? val : 1.7;
		}

		private static Length ComputeDevelopmentLengthTensionHooked(Length db)
		{
			// The result is the largest of ComputeHook(), 8 db and 6 in. For example, db 1 in
			// gives at least 8 in.
			var list = new List<Length>
			{
				ComputeHook(),
				8 * db,
				Length.FromInches(6)
			};
			return list.Max();
		}

		private static Length ComputeHook()
		{
			return Length.Zero;
		}

		private static double GetPsiEH(RebarCoating Coating)
		{
			// Epoxy or hybrid coating gives 1.2, and every other coating gives 1.
			return Coating == RebarCoating.Epoxy || Coating == RebarCoating.Hybrid ? 1.2 : 1;
		}

		private static double GetPsiR(string Reinforcement)
		{
			return 1;
		}

		private static double GetPsiO()
		{
			return 1.0;
		}

		private static double GetPsiC(Pressure fpc)
		{
			var limit = Pressure.FromPoundsForcePerSquareInch(6000);
			// Below 6000 psi the factor is f'c/15000 + 0.6; for example, 4500 psi gives 0.9. The
			// formula reaches 1.0 at 6000 psi, so the two branches meet without a jump.
			return fpc < limit ? (fpc.PoundsForcePerSquareInch / 15000 + 0.6) : 1;
		}

		public static Length ComputeDevelopmentLengthCompressionDeformedBarWire(Length ldc)
		{
			var limit = Length.FromInches(8);

			// The compression development length is never less than 8 in.
			return ldc < limit ? limit : ldc;
		}

		public static Length SelectDevelopmentLengthCompression(Length DevelopmentLengthA, Length DevelopmentLengthB)
		{
			return DevelopmentLengthA > DevelopmentLengthB ? DevelopmentLengthA : DevelopmentLengthB;
		}

		public static Length ComputeDevelopmentLengthCompressionA(Pressure fy, double psiR, double lambda, Pressure fpc, Length db)
		{
			return Length.Zero;
		}

		public static Length ComputeDevelopmentLengthCompressionB(Pressure fy, double psiR, Length db)
		{
			// The length is 0.0003·fy(psi)·ψr·db. For example, fy 60000 psi and ψr 1 give 18 db.
			return 0.0003 * fy.PoundsForcePerSquareInch * psiR * db;
		}

		public static double SelectModificationFactorForConcreteWeight(Concreteweight cw)
		{
			// Any weight other than Normal gets 0.75.
			return cw == Concreteweight.Normal ? 1.0 : 0.75;
		}

		public static double SelectModificationFactorForConfiningReinforcement(bool confiningReinforcement)
		{
			return !confiningReinforcement ? 1.0 : 0.75;
		}

		public static double ComputeExcessReinforcementModificationFactor(Area Provided, Area Required)
		{
			// The ratio is used only when more steel is provided than required, so the factor
			// never exceeds 1. For example, 2.0 in² provided against 1.5 in² required gives 0.75.
			return Provided > Required ? Required / Provided : 1.0;
		}

		public static bool CheckExcessReinforcementReductionPermitted(bool Excess)
		{
			return Excess;
		}

		public static Length ComputeTransverseSpacingMinimum(Length splice)
		{
			var list = new List<Length>
			{
				splice / 5,
				Length.FromInches(6)
			};
			// The minimum transverse spacing is the smaller of splice/5 and 6 in.
			return list.Min();
		}

		public static bool CheckTransverseSpacing(Length str, Length strmin)
		{
			// The comparison is strict, so a spacing equal to the minimum returns false.
			if (str > strmin)
			{
				return true;
			}

			return false;
		}

		public static Length ComputeSpliceLengthTension(Length ld, Area provided, Area required, SpliceType spliceType)
		{

			// The splice uses 1.3 ld when provided/required is under 2 or the splice is Class B,
			// and ld otherwise, floored at 12 in. For example, ld 20 in with a ratio of 1.5 gives
			// 26 in, and with a ratio of 2.5 and Class A gives 20 in.
			var list = new List<Length>
			{
				Length.FromInches(12),
				provided / required < 2 || spliceType == SpliceType.Class_B ? 1.3 * ld : 1 * ld
			};

			var val = list.Max();

			return val;
		}

		public static Length ComputeSpliceLengthTensionSimplified(Length ld, SpliceType spliceType)
		{
			// This is the same rule without the area ratio, so only Class B triggers the 1.3
			// multiplier.
			var list = new List<Length>
			{
				Length.FromInches(12),
				spliceType == SpliceType.Class_B ? 1.3 * ld : 1 * ld
			};

			return list.Max();
		}

		public static Length SelectSpliceLengthTension(Length lst, Length ld)
		{
			return lst > ld ? lst : ld;
		}

		public static Length ComputeSpliceLength(Length ld)
		{
			// The result is the greater of 8 in and 1.3 ld.
			var list = new List<Length>
			{
				Length.FromInches(8),
				1.3 * ld
			};

			return list.Max();
		}

		public static bool CheckProvisions()
		{
			return true;
		}

		public static Length ComputeLapSpliceLengthCompression(Pressure fy, Length db, Length lst)
		{
			var limit1 = Pressure.FromKilopoundsForcePerSquareInch(60);
			var limit2 = Pressure.FromKilopoundsForcePerSquareInch(80);

			// Yield strength picks the formula: up to 60 ksi uses A, above 80 ksi uses C, and
			// anything in between uses B.
			if (fy <= limit1)
				return ComputeLapSpliceLengthCompressionA(fy, db);

			if (fy > limit2)
				return ComputeLapSpliceLengthCompressionC(fy, db, lst);

			return ComputeLapSpliceLengthCompressionB(fy, db);
		}

		public static Length ComputeLapSpliceLengthCompressionA(Pressure fy, Length db)
		{
			var limit = Length.FromInches(12);
			// The length is 0.0005·db(in)·fy(psi) with a 12 in floor. For example, fy 60000 psi
			// and db 1 in give 30 in.
			var val = Length.FromInches(0.0005 * db.Inches * fy.PoundsForcePerSquareInch);
			return limit > val ? limit : val;
		}

		public static Length ComputeLapSpliceLengthCompressionB(Pressure fy, Length db)
		{
			var limit = Length.FromInches(12);
			var A = 0.0009;
			var B = 24;
			// The length is (0.0009·fy − 24)·db. For example, fy 80000 psi gives 48 db, floored at
			// 12 in.
			var val = Length.FromInches((A * fy.PoundsForcePerSquareInch - B) * db.Inches);

			return limit > val ? limit : val;
		}

		public static Length ComputeLapSpliceLengthCompressionC(Pressure fy, Length db, Length lst)
		{
			var A = 0.0009;
			var B = 24;
			// This is the same formula as B, but the floor is the caller's lst instead of 12 in.
			// For example, fy 100000 psi gives 66 db.
			var val = Length.FromInches((A * fy.PoundsForcePerSquareInch - B) * db.Inches);
			return lst > val ? lst : val;
		}

		public static Length ComputeLapSpliceLengthCompressionLowStrength(Length lsc, Pressure fpc)
		{
			var limit = Pressure.FromPoundsForcePerSquareInch(3000);

			// For f'c under 3000 psi the splice length grows by a third.
			return fpc < limit ? lsc * 4/3 : lsc;
		}

		public static bool CheckBarSizeValid(Length db_CI, Length db_PI)
		{
			// The check passes when both diameters are at most 1.41 in. Otherwise
			// CheckBarSizeValidLargeBars decides.
			if (db_CI <= Length.FromInches(1.41) && db_PI <= Length.FromInches(1.41))
			{
				return true;
			}

			return CheckBarSizeValidLargeBars(db_CI, db_PI);
		}

		public static bool CheckBarSizeValidLargeBars(Length db_CI, Length db_PI)
		{
			// The check is true only when exactly one of the two diameters exceeds 1.41 in, and
			// false when both do.
			if (db_CI > Length.FromInches(1.41) && db_PI <= Length.FromInches(1.41))
			{
				return true;
			}

			if (db_PI > Length.FromInches(1.41) && db_CI <= Length.FromInches(1.41))
			{
				return true;
			}

			return false;
		}

		public static Length SelectSpliceLengthCompression(Length lsc, Length ldc)
		{
			return lsc > ldc ? lsc : ldc;
		}

	}
}
