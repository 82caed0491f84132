/*
 * Builds one AutoMapper configuration from DTO types to business-object and model types and
 * publishes the resulting IMapper through a static property. Initialize must run before anything
 * reads Mapper, which stays null until a run succeeds. Every pair is registered through a local
 * helper that rejects a repeated source-destination pair and wraps registration failures with both
 * type names. The finished configuration is validated before the mapper is created; on any failure
 * the full exception is shown in a message box and then rethrown, so startup code also sees it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using AutoMapper;
using DALRONO.TORMEREX.BusinessLogic.DTO;
using DALRONO.TORMEREX.BusinessLogic.DTO.BaseMountedEquipment;
using DALRONO.TORMEREX.BusinessLogic.DTO.CBP;
using DALRONO.TORMEREX.BusinessLogic.DTO.Masonry;
using DALRONO.TORMEREX.BusinessLogic.DTO.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.DTO.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.DTO.PIR.SpecialMomentFrames;
using DALRONO.TORMEREX.BusinessLogic.DTO.PIR.SpecialStructuralWalls;
using DALRONO.TORMEREX.BusinessLogic.DTO.PIR.StarterBars;
using DALRONO.TORMEREX.BusinessLogic.DTO.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialMomentFrames;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialStructuralWalls;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.StarterBars;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessObject;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;

namespace DALRONO.TORMEREX.BusinessLogic.Utility
{
	public static class AutoMapperConfiguration
	{
		/// <summary>
		/// Assigned only after validation passes; a failed Initialize leaves the earlier value,
		/// which is null on the first run.
		/// </summary>
		public static IMapper Mapper { get; private set; }

		public static void Initialize()
		{
			try
			{
				// The lambda runs inside the MapperConfiguration constructor, so a duplicate or
				// failing registration throws out of that constructor and lands in the outer
				// catch.
				MapperConfiguration config = new MapperConfiguration(cfg =>
				{

					// Keys are compared ordinally, so two registrations clash only when both full
					// type names match exactly. The set is created inside the lambda, so each
					// Initialize call starts with an empty set.
					var registeredMaps = new HashSet<string>(StringComparer.Ordinal);

					void SafeCreateMap<TSource, TDestination>()
					{
						// The key is the source full name, an arrow and the destination full name,
						// so mapping one source to two different destinations gives two distinct
						// keys.
						string key = typeof(TSource).FullName + " -> " + typeof(TDestination).FullName;
						// HashSet.Add returns false for a key already present, so the second
						// registration of a pair throws before cfg is touched.
						if (!registeredMaps.Add(key))
						{
							throw new InvalidOperationException("Duplicate AutoMapper map registration detected: " + key);
						}

						try
						{
							// MemberList.None turns off the unmapped-member check for this map, so
							// AssertConfigurationIsValid does not fail when destination members
							// have no matching source member; such members keep their default
							// values.
							cfg.CreateMap<TSource, TDestination>(MemberList.None);
						}
						catch (Exception ex)
						{
							// The wrapper names the failing pair and keeps the original exception
							// as InnerException, so the message box shows which map broke and why.
							throw new InvalidOperationException(
								"Failed to register AutoMapper map: " + typeof(TSource).FullName + " -> " + typeof(TDestination).FullName,
								ex);
						}
					}

					// Because of the duplicate guard, each source-destination pair may appear only
					// once anywhere in this list.
					SafeCreateMap <SerializedContentDTO, SerializedContent > ();
					SafeCreateMap <AnchorSizeDTO, AnchorSize > ();
					// The active anchor handed over from the anchor tree.
					SafeCreateMap <DTO.AnchorTree.AnchorSizeDTO, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorSize > ();
					// Both the DTO.CBP and DTO.Masonry namespaces are imported and share short
					// names such as AnchorForceDTO, so these pairs carry the namespace prefix on
					// the source and a fully qualified destination.
					SafeCreateMap <DTO.CBP.AnchorForceDTO, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorForce > ();
					SafeCreateMap <_2DLayoutDataDTO, DALRONO.TORMEREX.Shared._2DLayoutData > ();
					SafeCreateMap <DTO.CBP.AnchorSpacingDTO, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorSpacing > ();
					SafeCreateMap <DTO.CBP.EdgeSpacingDTO, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.EdgeSpacing > ();
					SafeCreateMap <DTO.CBP.BreakoutDTO, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Breakout > ();
					SafeCreateMap <PlateLayoutDataDTO, PlateLayoutData > ();
					SafeCreateMap <AnchorHoleLayoutDataDTO,AnchorHoleLayoutData>();
					SafeCreateMap <AnchorPointDTO, AnchorPoint> ();
					SafeCreateMap <PlateMaterialDTO, DALRONO.TORMEREX.BusinessLogic.Models.PlateMaterial > ();
					SafeCreateMap <stBeamProfileTransDataDTO, DALRONO.TORMEREX.Shared.stBeamProfileTransData >();
					SafeCreateMap <DTO.CBP.AnchorLocationDTO, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorLocation > ();
					SafeCreateMap <DTO.CBP.BasePlatePointDTO, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.BasePlatePoint > ();
					SafeCreateMap <AnchorFamilyDTO, DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily > ();
					SafeCreateMap <DesignMethodDTO, DesignMethod > ();
					SafeCreateMap <InsertFamilyTypeDTO, InsertFamilyType > ();
					SafeCreateMap <StateDTO, State > ();
					SafeCreateMap <LoadStateDTO, LoadState > ();
					SafeCreateMap <SeismicConditionNDTO, SeismicConditionN > ();
					SafeCreateMap <SeismicConditionVDTO, SeismicConditionV > ();
					SafeCreateMap <LoadCombinationDTO, LoadCombination > ();
					SafeCreateMap <SpacingTensionDTO, SpacingTension > ();
					SafeCreateMap <StandoffTypeDTO, StandoffType > ();
					// InsertSizeDTO is mapped again just below to Models.InsertSize; the keys
					// differ only in the destination namespace, Models.CBP against Models, so both
					// registrations pass the guard.
					SafeCreateMap <InsertSizeDTO, DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSize > ();
					// The post-installed rebar objects hold the plain insert size.
					SafeCreateMap <InsertSizeDTO, DALRONO.TORMEREX.BusinessLogic.Models.InsertSize > ();
					SafeCreateMap <EdgeDTO, Models.Edge > ();
					SafeCreateMap <TemperatureRangeDTO, TemperatureRange > ();
					SafeCreateMap <WarningsDTO, DALRONO.TORMEREX.BusinessLogic.Models.Warnings > ();
					SafeCreateMap <ErrorMessagesDTO, ErrorMessages > ();
					SafeCreateMap <ProfileTypeDTO, ProfileType > ();
					SafeCreateMap <AnchorMaterialDTO, DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorMaterial > ();
					SafeCreateMap <HoleConditionDTO, HoleCondition > ();
					SafeCreateMap <InsertMaterialTypeDTO, DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertMaterialType > ();
					SafeCreateMap <SpacingShearDTO, SpacingShear > ();
					SafeCreateMap <PlateShapeDTO, PlateShape > ();
					SafeCreateMap <MethodDTO, Method > ();
					SafeCreateMap <DTO.CBP.OutputDTO, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Output > ();
					SafeCreateMap<AnchorSizeAdditionalPropertiesForMechanicalAnchorsDTO, AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
					// The global prefix keeps the BusinessObjects namespace from resolving against
					// the DALRONO.TORMEREX.BusinessLogic.BusinessObjects namespace.
					SafeCreateMap<AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO, global::BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
					SafeCreateMap <BaseMaterialFormDTO, DALRONO.TORMEREX.BusinessLogic.Models.BaseMaterialForm > ();
					SafeCreateMap <ProfileMemberDTO, ProfileMember > ();
					SafeCreateMap <PatternTypeDTO, PatternType > ();
					SafeCreateMap <BaseMaterialTypeDTO, BaseMaterialType > ();
					SafeCreateMap <DirectionDTO, Direction > ();
					SafeCreateMap <WorkingLifeDTO, WorkingLife > ();
					SafeCreateMap<BaseConditionDTO, BaseCondition > ();
					SafeCreateMap <FEAAnalyticsDTO, DALRONO.TORMEREX.BusinessLogic.Models.CBP.FEAAnalytics > ();
					SafeCreateMap <DTO.CBP.HnomDTO, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Hnom > ();
					SafeCreateMap<PointXYDTO, PointXY>();
					SafeCreateMap<RectangularSlabBusinessObjectDTO,RectangularSlabBusinessObject>();

					//BaseMounted Start
					SafeCreateMap <AnchorToDTO, AnchorTo > ();
					SafeCreateMap <BMELoadWizardDTO, global::BusinessObjects.BusinessObjects.BMELoadWizard > ();
					SafeCreateMap<EquipmentShapeDTO, EquipmentShape>();
					SafeCreateMap<BaseMountedBusinessObjectDTO,BaseMountedBusinessObject>();
					//BaseMounted End


					//SOFFIT_OF_DECK Start
					SafeCreateMap <LocationDTO, Location> ();
					SafeCreateMap<SoffitOfDeckMemberBusinessObjectDTO, SoffitOfDeckMemberBusinessObject>();
					//SOFFIT_OF_DECK End

					//LAP SPLICE Start
					SafeCreateMap <LapSpliceBusinessObjectDTO, LapSpliceBusinessObject> ();
					SafeCreateMap <DTO.PIR.LapSplice.AnchorModelDTO, AnchorModel > ();
					SafeCreateMap <DesignClass1DTO, DesignClass1 > ();
					SafeCreateMap <DesignClass2DTO, DesignClass2 > ();
					SafeCreateMap <DrillBitTypeDTO, Models.DrillBitType > ();
					SafeCreateMap <InsertMaterialDTO, InsertMaterial > ();
					SafeCreateMap <LoadConditionDTO, LoadCondition > ();
					SafeCreateMap <LocationFactorDTO, LocationFactor > ();
					SafeCreateMap <MaterialDTO, Material > ();
					SafeCreateMap <PIRResultMessageDTO, PIRResultMessage> ();
					//LAP SPLICE End

					//SHEAR DOWELS Start
					SafeCreateMap <ShearDowelsBusinessObjectDTO, ShearDowelsBusinessObject> ();
					//Shear DOWELS End

					//SPECIAL MOMENT FRAMES Start
					SafeCreateMap <SpecialMomentFrameBusinessObjectDTO, SpecialMomentFrameBusinessObject> ();
					//SPECIAL MOMENT FRAMES End

					//SPECIAL STRUCTURAL WALLS Start
					SafeCreateMap <SpecialStructuralWallBusinessObjectDTO, SpecialStructuralWallBusinessObject> ();
					//SPECIAL STRUCTURAL WALLS End

					//STARTER BARS Start
					SafeCreateMap <StarterBarBusinessObjectDTO, StarterBarBusinessObject> ();
					//STARTER BARS End

					//REPORT DATA
					SafeCreateMap <InsertSizeAdditionalPropertiesForAdhesiveAnchorsDTO, DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
					SafeCreateMap<InsertSizeAdditionalPropertiesForCastInPlaceBoltDTO, global::BusinessObjects.BusinessObjects.InsertSizeAdditionalPropertiesForCastInPlaceBolt>();
					SafeCreateMap <GraphDataDTO, Models.GraphData> ();

					//MASONRY
					SafeCreateMap<AnchorDataDTO, global::BusinessObjects.BusinessObjects.AnchorData>();
					SafeCreateMap<DTO.Masonry.MasonryStructureDTO, MasonryStructure>();
					SafeCreateMap<MasonryUnitFormDTO, Models.MasonryUnitForm>();
					SafeCreateMap <MasonryUnitSizeDTO, MasonryUnitSize> ();
					SafeCreateMap<MasonryStrengthDTO, MasonryStrength>();
					SafeCreateMap<FixtureTypeDTO, FixtureType>();
					SafeCreateMap<FixtureLocationDTO, FixtureLocation>();
					SafeCreateMap <CMUWallBusinessObjectDTO, CMUWallBusinessObject> ();
					// The masonry AnchorForce, Hnom, AnchorSpacing, EdgeSpacing and Output reuse
					// the CBP type names, so each side is qualified with its Masonry namespace to
					// pick the masonry pair.
					SafeCreateMap<DTO.Masonry.AnchorForceDTO, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.AnchorForce>();
					SafeCreateMap <DTO.Masonry.HnomDTO, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Hnom> ();
					SafeCreateMap <DTO.Masonry.AnchorSpacingDTO, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.AnchorSpacing> ();
					SafeCreateMap <DTO.Masonry.EdgeSpacingDTO, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.EdgeSpacing> ();
					SafeCreateMap <DTO.Masonry.OutputDTO, DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Output> ();
				});

				// Validate all mappings
				config.AssertConfigurationIsValid();

				// Create mapper instance
				Mapper = config.CreateMapper();
			}
			catch (Exception ex)
			{
				// The error is shown and then rethrown unchanged, which keeps Mapper unassigned
				// and gives the caller the original stack trace.
				ShowError(ex);
				throw;
			}
		}

		// Kept apart so that the message box assembly is loaded only when there is an error to show.
		private static void ShowError(Exception ex)
		{
			// ex.ToString() includes the type, message, stack trace and any inner exception, so a
			// wrapped registration failure also shows its underlying cause.
			MessageBox.Show(ex.ToString(),"Error in AutoMapperConfiguration");
		}
	}
}
