/*
 * Builds SQL text for the application's lookup lists and passes each query to
 * ExecuteQueryForDataSet, a member of this same class, returning the DataSet it produces. Almost
 * every method first calls ChangeDecimalSeperatorToPeriod; GetAllCountries and GetAllAnchors do
 * not. Several methods pick their query from Shared.Globals.Default settings (selected design
 * preset or current design unit), so the result depends on that state when the method is called.
 * Integer arguments are formatted straight into the SQL text. GetAllAnchors does not query at all;
 * it builds a fixed table in memory.
 */
using System;
using System.Data.SqlServerCe;
using System.Data;



namespace DALRONO.TORMEREX.DataAccess
{
    public static partial class LoadLookupValues
    {
        #region Lists

        /// <summary>
        /// Returns every album with its ID and title, unfiltered and with no ORDER BY, so row order
        /// is whatever the database yields.
        /// </summary>
        public static DataSet GetAllAlbums()
        {
            ChangeDecimalSeperatorToPeriod();
            string strQuery = String.Format(@"Select AlbumId,Title From Album ");
            return ExecuteQueryForDataSet(strQuery);
        }

        public static DataSet GetAllArtists()
        {
            ChangeDecimalSeperatorToPeriod();
            string strQuery = String.Format(@"Select ArtistId,Name From Artist ");
            return ExecuteQueryForDataSet(strQuery);
        }

        /// <summary>
        /// Unlike its neighbours, this method skips ChangeDecimalSeperatorToPeriod before querying.
        /// </summary>
        public static DataSet GetAllCountries()
        {
            string strQuery = @"Select CountryId,CountryName From Country";
            return ExecuteQueryForDataSet(strQuery);
        }

        /// <summary>
        /// ID is aliased to Value here and in most later queries, so callers can read the same key
        /// column name from every list.
        /// </summary>
        public static DataSet LoadEquipmentShapes()
        {
            ChangeDecimalSeperatorToPeriod();
            string strQuery = "Select ID AS Value, Name, Image ,Radius,Height,Length,Width From EquipmentShapes";
            return ExecuteQueryForDataSet(strQuery);
        }

        public static DataSet LoadSurfaceTypes()
        {
            ChangeDecimalSeperatorToPeriod();
            string strQuery = "Select ID AS Value,Name From SurfaceTypes";
            return ExecuteQueryForDataSet(strQuery);
        }

        public static DataSet LoadWindExposures()
        {
            ChangeDecimalSeperatorToPeriod();
            string strQuery = "Select ID AS Value,Name From ExposureClasses";
            return ExecuteQueryForDataSet(strQuery);
        }

        /// <summary>
        /// The INNER JOIN through LoadCombinationSpecificationLink limits the result to
        /// combinations linked to the given specification, sorted by their DisplayOrder. A
        /// combination linked to several specifications appears once per call, because the WHERE
        /// clause fixes a single SpecificationID.
        /// </summary>
        public static DataSet GetLoadCombinations(int specificationID)
        {
            ChangeDecimalSeperatorToPeriod();
            string strQuery = String.Format(@"SELECT LC.ID AS [Value], LC.Type AS [Name] FROM LoadCombination LC 
                                    INNER JOIN LoadCombinationSpecificationLink LCSL ON LCSL.LoadCombinationID = LC.ID
                                    WHERE LCSL.SpecificationID = {0} 
                                                ORDER BY LC.DisplayOrder", specificationID);
            return ExecuteQueryForDataSet(strQuery);
        }

        public static DataSet GetBaseConditions()
        {
            ChangeDecimalSeperatorToPeriod();
            string strQuery = "SELECT ID as Value,Type as Name,CoverBase,CoverEdge FROM BaseCondition";
            return ExecuteQueryForDataSet(strQuery);
        }

        /// <summary>
        /// The argument is compared with SpecificationId, so a design method number is treated as a
        /// specification ID. This method and GetSeismicConditionsN differ only in the table they
        /// read.
        /// </summary>
        public static DataSet GetSeismicConditionsV(int selectedDesignMethod)
        {
            ChangeDecimalSeperatorToPeriod();
            string strQuery = String.Format("SELECT ID as Value,Type as Name,ImageID FROM SeismicConditionV WHERE SpecificationId = {0} ORDER BY DisplayOrder",selectedDesignMethod);
            return ExecuteQueryForDataSet(strQuery);
        }
        public static DataSet GetSeismicConditionsN(int selectedDesignMethod)
        {
            ChangeDecimalSeperatorToPeriod();
            string strQuery = String.Format("SELECT ID as Value,Type as Name,ImageID FROM SeismicConditionN WHERE SpecificationId = {0} ORDER BY DisplayOrder", selectedDesignMethod);
            return ExecuteQueryForDataSet(strQuery);
        }

        /// <summary>
        /// Returns every profile of one family, sorted by Height, with imperial columns and their
        /// metric counterparts (suffixed M) side by side. The Image column is commented out inside
        /// the SQL, so it is not returned.
        /// </summary>
        public static DataSet GetProfileMembers(int profileFamilyID)
        {
            ChangeDecimalSeperatorToPeriod();
            // The CASE puts DiameterOutside into the DiameterInside column for family 13 only. For
            // example, a family-13 row with DiameterOutside 4 and DiameterInside 3 comes back with
            // DiameterInside 4, while any other family keeps its own DiameterInside. Because the
            // WHERE clause selects a single family, either every returned row gets this
            // substitution or none does.
            String strQuery = string.Format(@"SELECT 
									  ID AS [Value]	
									, ProfileFamilyID
									, MemberNameImperial
									, MemberNameMetric
									, Height
									, Width
									, ThicknessWeb
									, ThicknessFlange
									, K
									, K1
									, DiameterOutside
									, CASE WHEN ProfileFamilyID = 13 THEN DiameterOutside ELSE DiameterInside END AS DiameterInside
									, ThicknessWall
									, HeightM
									, WidthM
									, ThicknessWebM
									, ThicknessFlangeM
									, KM
									, K1M
									, DiameterOutsideM
									, DiameterInsideM
									, ThicknessWallM
									--,  Image 
								FROM Profile WHERE ProfileFamilyID = {0}
									order by Height
								", profileFamilyID);
            return ExecuteQueryForDataSet(strQuery);
        }

        /// <summary>
        /// Profile families named C, L and 2L are excluded by name, and the rest are sorted by
        /// DisplayOrder.
        /// </summary>
        public static DataSet GetProfileTypes()
        {
            ChangeDecimalSeperatorToPeriod();
            String strQuery = "Select ID as Value, ProfileFamilyName as Name, ImageID AS Image, ProfileFamilyDescription as Description FROM ProfileFamily WHERE ProfileFamilyName Not in ('C','L','2L') Order By DisplayOrder";
            return ExecuteQueryForDataSet(strQuery);
        }

        public static DataSet GetPatternTypes()
        {
            ChangeDecimalSeperatorToPeriod();
            string strQuery = string.Empty;
            // The CBPMulti preset selects the patterns with IsBME = 1, and every other preset
            // selects those with IsBME = 0. The OR ID = 20 clause puts pattern 20 in both lists,
            // whatever its IsBME value.
            if(Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.CBPMulti)
            {
                strQuery = "Select ID as Value, Type as Name, Image,AnchorCount FROM AnchorPatterns WHERE IsBME = 1 OR ID = 20 Order By DisplayOrder";
            }
            else
            {
                strQuery = "Select ID as Value, Type as Name, Image,AnchorCount FROM AnchorPatterns WHERE IsBME = 0 OR ID = 20 Order By DisplayOrder";
            }
            
            return ExecuteQueryForDataSet(strQuery);
        }

        /// <summary>
        /// Returns a DataSet holding the Image column of the row whose ID matches. No other columns
        /// come back, so callers must know the image ID in advance.
        /// </summary>
        public static DataSet GetImageFromId(int imageId)
        {
            ChangeDecimalSeperatorToPeriod();

            string strQuery = String.Format(@"Select Image FROM Image WHERE ID = {0}", imageId);
            return ExecuteQueryForDataSet(strQuery);
        }

        public static DataSet GetStandoffTypes()
        {
            ChangeDecimalSeperatorToPeriod();
            String strQuery = "Select ID as Value, Type as Name, ImageID FROM StandOffs Order By DisplayOrder";
            return ExecuteQueryForDataSet(strQuery);
        }

        public static DataSet GetEdges()
        {
            ChangeDecimalSeperatorToPeriod();
            String strQuery = "Select ID as Value, EdgeType as Name FROM Edge";
            return ExecuteQueryForDataSet(strQuery);
        }

        /// <summary>
        /// Only ranges with IsEnabled = 1 are returned. The design unit is read once per branch
        /// test, at call time.
        /// </summary>
        public static DataSet GetTemperatureRanges()
        {
            ChangeDecimalSeperatorToPeriod();
            String strQuery = string.Empty;
            // Unit 2 reads the Celsius columns and unit 1 reads the Fahrenheit columns. Each
            // branch aliases its columns to ShortTermName, ShortTermValue, LongTermName and
            // LongTermValue so callers see one shape.
            if(Shared.Globals.Default.CurrentDesignUnit == 2)
            {
                strQuery = @"SELECT ID, Range as Name,ShortTermCelDisplay as ShortTermName,ShortTermCelValue as ShortTermValue,LongTermCelDisplay as LongTermName
									,LongTermCelValue as LongTermValue FROM  TemperatureRange WHERE IsEnabled = 1";
            }
            else if(Shared.Globals.Default.CurrentDesignUnit == 1)
            {
                strQuery = @"SELECT ID, Range as Name,ShortTermFDisplay as ShortTermName,ShortTermFValue as ShortTermValue,LongTermFDisplay as LongTermName, 
									LongTermFValue as LongTermValue FROM  TemperatureRange WHERE IsEnabled = 1";
            }
            else
            {
                // Any design unit other than 1 or 2 throws InvalidDataException before a query
                // runs, so callers get an exception rather than an empty list.
                throw new System.IO.InvalidDataException(String.Format("No Case Defined for Design Unit: {0}",Shared.Globals.Default.CurrentDesignUnit));
            }
            
            return ExecuteQueryForDataSet(strQuery);
        }

        public static DataSet GetPlateShape()
        {
            ChangeDecimalSeperatorToPeriod();
            string strQuery = "Select ID as Value, Shape as Name, Image,DefaultSize FROM PlateShape Order By DisplayOrder";
            return ExecuteQueryForDataSet(strQuery);
        }

        /// <summary>
        /// Unlike GetPlateShape, this limits the result to shape IDs 2, 4 and 8. It also adds the
        /// Length, Width and Radius columns.
        /// </summary>
        public static DataSet GetPlateShapeForBME()
        {
            ChangeDecimalSeperatorToPeriod();
            string strQuery = @"Select ID as Value, Shape as Name,Length,Width,Radius,Image,DefaultSize FROM PlateShape WHERE ID in (2,4,8) Order By DisplayOrder";
            return ExecuteQueryForDataSet(strQuery);
        }

        public static DataSet GetMaterialBaseForms()
        {
            ChangeDecimalSeperatorToPeriod();
            // The default query has no ISEnabled filter. It is used for every preset other than
            // CBP, CBPGroup, CBPMulti and SODM.
            string strQuery = "Select ID as Value, Type as Name, Image FROM BaseMaterialForm Order By DisplayOrder";
            // All three CBP presets share one filter, IsCBP = 1, with ISEnabled = 1, so they see
            // the same list of forms.
            if(Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.CBP 
                || Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.CBPGroup
                || Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.CBPMulti)
            {
                strQuery = "Select ID as Value, Type as Name, Image FROM BaseMaterialForm WHERE ISEnabled = 1 AND IsCBP = 1  Order By DisplayOrder";
            }
            else if(Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.SODM)
            {
                // SODM returns four more flute dimension columns than the other branches, so the
                // column set of the result depends on the preset. Code that reads FluteWidthUpper
                // and the related columns must only run under SODM.
                strQuery = "Select ID as Value, Type as Name, Image,FluteWidthUpper,FluteWidthLower,FluteDepth,FluteSpan FROM BaseMaterialForm WHERE ISEnabled = 1 AND IsSODM = 1  Order By DisplayOrder";
            }
            return ExecuteQueryForDataSet(strQuery);
        }

        /// <summary>
        /// Picks either the non-seismic or the seismic strength range for one anchor family. Both
        /// branches alias their columns to StrengthMin and StrengthMax, so callers read the same
        /// names either way.
        /// </summary>
        public static DataSet GetMinMaxStrength(int load_Condition, int anchorFamilyID)
        {
            ChangeDecimalSeperatorToPeriod();
            string strQuery = string.Empty;
            // Load conditions 1, 3 and 5 select the non-seismic columns. Every other value,
            // including 0 and negatives, falls to the seismic columns. For example, load_Condition
            // 2 reads SeismicStrengthMin and SeismicStrengthMax.
            switch (load_Condition)
            {
                case 1:
                case 3:
                case 5:
                    {
                        strQuery = String.Format("Select NonSeismicStrengthMin AS StrengthMin,NonSeismicStrengthMax AS StrengthMax FROM [AnchorFamilyBaseMaterialStrength] Where AnchorFamilyID = {0}", anchorFamilyID);
                        break;
                    }
                default:
                    {
                        strQuery = String.Format("Select SeismicStrengthMin AS StrengthMin,SeismicStrengthMax AS StrengthMax FROM [AnchorFamilyBaseMaterialStrength] Where AnchorFamilyID = {0}", anchorFamilyID);
                        break;
                    }
            }
            return ExecuteQueryForDataSet(strQuery);
        }

        public static DataSet GetSpacingTension()
        {
            ChangeDecimalSeperatorToPeriod();
            String strQuery = "Select ID as Value, Type as Name From SpacingTensionShear";
            return ExecuteQueryForDataSet(strQuery);
        }

        public static DataSet GetDirections()
        {
            ChangeDecimalSeperatorToPeriod();
            String strQuery = "Select ID as Value, Type as Name, ImageID FROM InstallationDirection Order By DisplayOrder";
            return ExecuteQueryForDataSet(strQuery);
        }

        /// <summary>
        /// Builds a fixed anchor table in memory and wraps it in a new DataSet without touching the
        /// database. It does not call ChangeDecimalSeperatorToPeriod. Each call creates fresh
        /// objects, so callers can change the result without affecting later calls.
        /// </summary>
        public static DataSet GetAllAnchors()
        {
            DataSet dsAll = new DataSet();
            DataTable tblAll = new DataTable();


            // The column order here must match the argument order of every Rows.Add call below,
            // because the values are assigned by position.
            tblAll.Columns.Add("AnchorTypeId", typeof(int));
            tblAll.Columns.Add("AnchorType", typeof(string));
            tblAll.Columns.Add("AnchorProduct", typeof(string));
            tblAll.Columns.Add("AnchorFamily", typeof(string));
            tblAll.Columns.Add("AnchorMaterialName", typeof(string));
            tblAll.Columns.Add("IsValid", typeof(bool));
            tblAll.Columns.Add("Diameter", typeof(string));
            // EmbedDepth is typed float, so the whole-number depths passed in the rows are stored
            // as floats.
            tblAll.Columns.Add("EmbedDepth", typeof(float));
            tblAll.Columns.Add("OutputValue1", typeof(string));
            tblAll.Columns.Add("OutputValue2", typeof(string));
            tblAll.Columns.Add("OutputValue3", typeof(string));

            // The 45 rows form nine groups of five, one group for each combination of type,
            // product and family. Every group repeats the same diameter, depth and output pattern,
            // and the first row of each group has IsValid false. The AnchorTypeId is always 1.
            tblAll.Rows.Add(1, "MECHANICAL", "WEDGE", "POWER-STUD+ SD1", "EXT THREADED CARBON STEEL", false,"3 / 8\\",2,"-","-","-");
            tblAll.Rows.Add(1, "MECHANICAL", "WEDGE", "POWER-STUD+ SD1", "EXT THREADED CARBON STEEL", true, "1/2\\",4," 30% ","45%","52%");
            tblAll.Rows.Add(1, "MECHANICAL", "WEDGE", "POWER-STUD+ SD1", "EXT THREADED CARBON STEEL", true,"1/2\\", 4, "20", "100%","115%");
            tblAll.Rows.Add(1, "MECHANICAL", "WEDGE", "POWER-STUD+ SD1", "EXT THREADED CARBON STEEL", true,"3/4\\",8,"-","-","-");
            tblAll.Rows.Add(1, "MECHANICAL", "WEDGE", "POWER-STUD+ SD1", "EXT THREADED CARBON STEEL", true, "1\\",2, "-", "-", "-");
            tblAll.Rows.Add(1, "MECHANICAL", "WEDGE", "POWER-STUD+ SD2", "EXT THREADED CARBON STEEL", false, "3 / 8\\",2,"-","-","-");
            tblAll.Rows.Add(1, "MECHANICAL", "WEDGE", "POWER-STUD+ SD2", "EXT THREADED CARBON STEEL", true, "1/2\\",4," 30% ","45%","52%");
            tblAll.Rows.Add(1, "MECHANICAL", "WEDGE", "POWER-STUD+ SD2", "EXT THREADED CARBON STEEL", true,"1/2\\",4,"20","100%","115%");
            tblAll.Rows.Add(1, "MECHANICAL", "WEDGE", "POWER-STUD+ SD2", "EXT THREADED CARBON STEEL", true,"3/4\\",8,"-","-","-");
            tblAll.Rows.Add(1, "MECHANICAL", "WEDGE", "POWER-STUD+ SD2", "EXT THREADED CARBON STEEL", true, "1\\",2, "-", "-", "-");
            tblAll.Rows.Add(1, "MECHANICAL", "SCREW", "WEDGEBOLT+", "EXT THREADED CARBON STEEL", false,"3 / 8\\", 2, "-", "-", "-");
            tblAll.Rows.Add(1, "MECHANICAL", "SCREW", "WEDGEBOLT+", "EXT THREADED CARBON STEEL", true,"1/2\\", 4, " 30% ", "45%", "52%");
            tblAll.Rows.Add(1, "MECHANICAL", "SCREW", "WEDGEBOLT+", "EXT THREADED CARBON STEEL", true,"1/2\\",4,"20","100%","115%");
            tblAll.Rows.Add(1, "MECHANICAL", "SCREW", "WEDGEBOLT+", "EXT THREADED CARBON STEEL", true, "3/4\\", 8, "-", "-", "-");
            tblAll.Rows.Add(1, "MECHANICAL", "SCREW", "WEDGEBOLT+", "EXT THREADED CARBON STEEL", true, "1\\",2, "-", "-", "-");
            tblAll.Rows.Add(1, "ADHESIVE", "EPOXY", "POWER-STUD+ SD1", "EXT THREADED CARBON STEEL", false, "3 / 8\\", 2, "-", "-", "-");
            tblAll.Rows.Add(1, "ADHESIVE", "EPOXY", "POWER-STUD+ SD1", "EXT THREADED CARBON STEEL", true,"1/2\\", 4, " 30% ", "45%", "52%");
            tblAll.Rows.Add(1, "ADHESIVE", "EPOXY", "POWER-STUD+ SD1", "EXT THREADED CARBON STEEL", true, "1/2\\",4,"20","100%","115%");
            tblAll.Rows.Add(1, "ADHESIVE", "EPOXY", "POWER-STUD+ SD1", "EXT THREADED CARBON STEEL", true,"3/4\\",8,"-","-","-");
            tblAll.Rows.Add(1, "ADHESIVE", "EPOXY", "POWER-STUD+ SD1", "EXT THREADED CARBON STEEL", true,"1\\",2,"-","-","-");
            tblAll.Rows.Add(1, "ADHESIVE", "EPOXY", "POWER-STUD+ SD2", "EXT THREADED CARBON STEEL", false,"3 / 8\\",2,"-","-","-");
            tblAll.Rows.Add(1, "ADHESIVE", "EPOXY", "POWER-STUD+ SD2", "EXT THREADED CARBON STEEL", true,"1/2\\",4," 30% ","45%","52%");
            tblAll.Rows.Add(1, "ADHESIVE", "EPOXY", "POWER-STUD+ SD2", "EXT THREADED CARBON STEEL", true,"1/2\\",4,"20","100%","115%");
            tblAll.Rows.Add(1, "ADHESIVE", "EPOXY", "POWER-STUD+ SD2", "EXT THREADED CARBON STEEL", true,"3/4\\",8,"-","-","-");
            tblAll.Rows.Add(1, "ADHESIVE", "EPOXY", "POWER-STUD+ SD2", "EXT THREADED CARBON STEEL", true, "1\\",2, "-", "-", "-");
            tblAll.Rows.Add(1, "ADHESIVE", "ACRYLIC", "WEDGEBOLT+", "EXT THREADED CARBON STEEL", false, "3 / 8\\",2,"-","-","-");
            tblAll.Rows.Add(1, "ADHESIVE", "ACRYLIC", "WEDGEBOLT+", "EXT THREADED CARBON STEEL", true,"1/2\\", 4, " 30% ", "45%", "52%");
            tblAll.Rows.Add(1, "ADHESIVE", "ACRYLIC", "WEDGEBOLT+", "EXT THREADED CARBON STEEL", true,"1/2\\", 4, "20", "100%", "115%");
            tblAll.Rows.Add(1, "ADHESIVE", "ACRYLIC", "WEDGEBOLT+", "EXT THREADED CARBON STEEL", true,"3/4\\",8,"-","-","-");
            tblAll.Rows.Add(1, "ADHESIVE", "ACRYLIC", "WEDGEBOLT+", "EXT THREADED CARBON STEEL", true, "1\\",2, "-", "-", "-");
            tblAll.Rows.Add(1, "CAST IN PLACE", "WOOD FORM", "POWER-STUD+ SD1", "EXT THREADED CARBON STEEL", false, "3 / 8\\", 2, "-", "-", "-");
            tblAll.Rows.Add(1, "CAST IN PLACE", "WOOD FORM", "POWER-STUD+ SD1", "EXT THREADED CARBON STEEL", true, "1/2\\", 4, " 30% ", "45%", "52%");
            tblAll.Rows.Add(1, "CAST IN PLACE", "WOOD FORM", "POWER-STUD+ SD1", "EXT THREADED CARBON STEEL", true, "1/2\\", 4, "20", "100%", "115%");
            tblAll.Rows.Add(1, "CAST IN PLACE", "WOOD FORM", "POWER-STUD+ SD1", "EXT THREADED CARBON STEEL", true, "3/4\\", 8, "-", "-", "-");
            tblAll.Rows.Add(1, "CAST IN PLACE", "WOOD FORM", "POWER-STUD+ SD1", "EXT THREADED CARBON STEEL", true, "1\\", 2, "-", "-", "-");
            tblAll.Rows.Add(1, "CAST IN PLACE", "WOOD FORM", "POWER-STUD+ SD2", "EXT THREADED CARBON STEEL", false, "3 / 8\\", 2, "-", "-", "-");
            tblAll.Rows.Add(1, "CAST IN PLACE", "WOOD FORM", "POWER-STUD+ SD2", "EXT THREADED CARBON STEEL", true, "1/2\\", 4, " 30% ", "45%", "52%");
            tblAll.Rows.Add(1, "CAST IN PLACE", "WOOD FORM", "POWER-STUD+ SD2", "EXT THREADED CARBON STEEL", true, "1/2\\", 4, "20", "100%", "115%");
            tblAll.Rows.Add(1, "CAST IN PLACE", "WOOD FORM", "POWER-STUD+ SD2", "EXT THREADED CARBON STEEL", true, "3/4\\", 8, "-", "-", "-");
            tblAll.Rows.Add(1, "CAST IN PLACE", "WOOD FORM", "POWER-STUD+ SD2", "EXT THREADED CARBON STEEL", true, "1\\", 2, "-", "-", "-");
            tblAll.Rows.Add(1, "CAST IN PLACE", "METAL DECK", "WEDGEBOLT+", "EXT THREADED CARBON STEEL", false, "3 / 8\\",2,"-","-","-");
            tblAll.Rows.Add(1, "CAST IN PLACE", "METAL DECK", "WEDGEBOLT+", "EXT THREADED CARBON STEEL", true,"1/2\\",4," 30% ","45%","52%");
            tblAll.Rows.Add(1, "CAST IN PLACE", "METAL DECK", "WEDGEBOLT+", "EXT THREADED CARBON STEEL", true, "1/2\\", 4, "20", "100%", "115%");
            tblAll.Rows.Add(1, "CAST IN PLACE", "METAL DECK", "WEDGEBOLT+", "EXT THREADED CARBON STEEL", true,"3/4\\",8,"-","-","-");
            tblAll.Rows.Add(1, "CAST IN PLACE", "METAL DECK", "WEDGEBOLT+", "EXT THREADED CARBON STEEL", true, "1\\",2, "-", "-", "-");

            dsAll.Tables.Add(tblAll);
            return dsAll;
        }

        /// <summary>
        /// Takes the preset as a parameter instead of reading Shared.Globals.Default, so the caller
        /// decides which preset's locations to load.
        /// </summary>
        public static DataSet GetLocations(Shared.DesignPresets designPreset)
        {
            ChangeDecimalSeperatorToPeriod();

            string strQuery = string.Empty;
            if (designPreset == Shared.DesignPresets.SODM)
            {
                // For SODM, only enabled locations flagged as deck and not slab are returned.
                strQuery = "Select HoleLocationID as Value, HoleLocationName as Name FROM HoleLocation Where IsDeck = 1 AND IsSlab = 0 AND IsEnabled = 1";
            }

            return ExecuteQueryForDataSet(strQuery);
        }


        #endregion  
    }
}
