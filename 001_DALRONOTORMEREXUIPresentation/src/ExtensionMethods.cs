/*
 * Extension methods that join catalogue data to the WPF presentation layer. They move work onto a
 * control's dispatcher thread, turn flat anchor rows (DataTable rows or AnchorSize objects) into
 * nested observable trees for binding, and copy objects between types by matching public property
 * names through reflection. For each call, the reflective copy checks Globals.Default's design
 * unit, the selected design method and the source type's name to decide whether numbers pass
 * through unchanged or are converted between inch-pound and metric units. A conversion reads a
 * two-argument Quantity attribute on the target property through GetPropertyAttributes, then calls
 * GetMetricValue or GetImperialValue. The tree builders and the reflective copies log failures
 * through one lazily resolved application logger and return null instead of throwing, while
 * GetAnchorGroups1 has no such guard.
 */
using System;
using DALRONO.TORMEREX.Logging.Interfaces;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using DALRONO.TORMEREX.Shared;
using UnitsNet;
using UnitsNet.Units;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using DALRONO.TORMEREX.Core;
using System.Reflection;
using System.Runtime.CompilerServices;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;

namespace DALRONO.TORMEREX.UIPresentation
{
    /// <summary>
    /// Stateless helpers apart from the shared logger and the no-op delegate used by Refresh, so
    /// any method can be called from any thread that may touch its arguments.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Resolved from the ServiceLocator on first use by each logging method rather than at type
        /// load, so the service container must be set up before any of those methods runs; once
        /// set, every method shares the same instance.
        /// </summary>
        private static IApplicationLogger _applicationLogger;

        /// <summary>
        ///     Runs the specified anonymous method on the control with the required priority, preventing
        ///     cross thread access exceptions.
        /// </summary>
        /// <param name="control">The control to call the method on</param>
        /// <param name="methodCall">
        ///     A lambda expression of the method to call. Method must return void and
        ///     take no parameters
        /// </param>
        /// <param name="priority">The priority for the call - defaults to Background</param>
        public static void InvokeOnUIThreadIfRequired(this DispatcherObject control, Action methodCall, DispatcherPriority priority = DispatcherPriority.Background)
        {
            // Compares the dispatcher's owning thread with the calling thread; a mismatch means
            // touching the control here would raise a cross-thread exception, so the call has to
            // be marshalled.
            if (control.Dispatcher.Thread != System.Threading.Thread.CurrentThread)
            {
                // Dispatcher.Invoke is synchronous: the calling thread blocks until the UI thread
                // has run the action at the given priority, and an exception thrown by the action
                // is raised back on the caller.
                control.Dispatcher.Invoke(methodCall, priority);
            }
            else
            {
                // Already on the UI thread, so the action runs inline straight away and the
                // priority argument has no effect.
                methodCall.Invoke();
            }
        }

        /// <summary>
        /// Lazily yields the first element seen for each key, in source order, comparing keys with
        /// the default equality comparer of TKey; for example, keying "a", "bb", "c" by length
        /// yields "a" and "bb". The source is enumerated only when the result is.
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // Holds every key yielded so far; HashSet.Add returns false for a key already present,
            // which is what drops the later duplicates.
            HashSet<TKey> seenKeys = new HashSet<TKey>();
            foreach (TSource element in source)
            {
                if (seenKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }

        /// <summary>
        /// Copies the sequence, enumerating it once, into a new ObservableCollection in the same
        /// order so it can be bound with change notification.
        /// </summary>
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> enumerableList)
        {
            // A null source yields null rather than an empty collection, so callers that bind the
            // result must be ready for null.
            if (enumerableList != null)
            {
                var collection = new ObservableCollection<T>();
                foreach (var cur in enumerableList)
                {
                    collection.Add(cur);
                }
                return collection;
            }
            // default for the reference type ObservableCollection<T> is null.
            return default;
        }

        /// <summary>
        /// Builds a five-level tree from the first table of the DataSet: anchor group, then anchor
        /// type, then connection style (brand plus family), then material with style, then one
        /// AnchorSize leaf per row. Any failure, such as a null DataSet, a missing table or column,
        /// or a DBNull in a non-nullable int column, is logged and null is returned.
        /// </summary>
        public static ObservableCollection<AnchorGroup> GetAnchorGroups(this DataSet ds)
        {
            // Lazily fills the shared logger before the try block, so a failed service lookup here
            // is not caught by the handler below.
            if (_applicationLogger == null)
                _applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            ObservableCollection<AnchorGroup> anchorLists = null;
            try
            {
                // Each level groups the rows of its parent by an anonymous-type key, which
                // compares by value. Groups keep the order in which their first row appears, and a
                // row belongs to exactly one leaf path. Every level is materialised with ToList
                // and wrapped in an ObservableCollection, so the whole tree is built eagerly
                // inside the try block and no deferred query escapes the catch.
                anchorLists = (from r in ds.Tables[0].AsEnumerable()
                               group r by new
                               {
                                   // Name and id together form the key, so two rows with the same
                                   // group name but different ids produce two separate group
                                   // nodes.
                                   AnchorGroup = r.Field<string>("AnchorGroup"),
                                   AnchorGroupId = r.Field<int>("AnchorGroupId")
                               } into anchorGroup
                               select new AnchorGroup
                               {
                                   // Every group node starts expanded, so the tree shows its types
                                   // on first display.
                                   Name = anchorGroup.Key.AnchorGroup,
                                   Value = anchorGroup.Key.AnchorGroupId,
                                   IsGroupExpanded = true,
                                   AnchorType = (from o in anchorGroup
                                                 group o by new
                                                 {
                                                     // Types are grouped only among the rows of their
                                                     // parent group, so the same type under two groups
                                                     // becomes two separate nodes.
                                                     AnchorType = o.Field<string>("AnchorType"),
                                                     AnchorTypeId = o.Field<int>("AnchorTypeId")
                                                 } into anchorType
                                                 select new AnchorType
                                                 {
                                                     Name = anchorType.Key.AnchorType,
                                                     Value = anchorType.Key.AnchorTypeId,
                                                     AnchorConnectionstyles = (from s in anchorType
                                                                               group s by new
                                                                               {
                                                                                   // Brand and family ids are part of the key, which
                                                                                   // keeps apart entries that share names, but only the
                                                                                   // names are stored on the node.
                                                                                   AnchorBrand = s.Field<string>("AnchorBrand"),
                                                                                   AnchorBrandId = s.Field<int>("AnchorBrandId"),
                                                                                   AnchorFamily = s.Field<string>("AnchorFamily"),
                                                                                   AnchorFamilyId = s.Field<int>("AnchorFamilyId")
                                                                               } into anchorConnectionStyle
                                                                               select new AnchorConnectionStyle
                                                                               {
                                                                                   // LoadImage is called once for each connection-style
                                                                                   // node created, and every node gets the same
                                                                                   // placeholder path.
                                                                                   AnchorBrand = anchorConnectionStyle.Key.AnchorBrand,
                                                                                   AnchorFamily = anchorConnectionStyle.Key.AnchorFamily,
                                                                                   Image = Utilities.LoadImage("\\Images\\placeholder.png"),
                                                                                   AnchorMaterials = (from v in anchorConnectionStyle
                                                                                                      group v by new
                                                                                                      {
                                                                                                          // Materials split further by connection style, so
                                                                                                          // one material offered in two styles gives two
                                                                                                          // material nodes.
                                                                                                          Material = v.Field<string>("Material"),
                                                                                                          Connectionstyle = v.Field<string>("Style"),
                                                                                                      } into materials
                                                                                                      select new AnchorMaterial
                                                                                                      {
                                                                                                          Name = materials.Key.Material,
                                                                                                          Connectionstyle = materials.Key.Connectionstyle,
                                                                                                          AnchorSizes = (from w in materials
                                                                                                                         select new AnchorSize
                                                                                                                         {
                                                                                                                             // Each source row becomes one leaf with no further
                                                                                                                             // grouping, so duplicate rows stay as duplicate
                                                                                                                             // sizes. The two nullable ids, MaterialSteelID and
                                                                                                                             // InsertFamilyId, are read as int? first, and a
                                                                                                                             // DBNull cell becomes 0 instead of throwing.
                                                                                                                             Diameter = w.Field<double>("Diameter"),
                                                                                                                             Embedement = w.Field<double>("Embedment"),
                                                                                                                             AnchorTypeId = w.Field<int>("AnchorTypeId"),
                                                                                                                             AnchorGroupId = w.Field<int>("AnchorGroupId"),
                                                                                                                             AnchorBrandId = w.Field<int>("AnchorBrandId"),
                                                                                                                             AnchorFamilyId = w.Field<int>("AnchorFamilyId"),
                                                                                                                             ConnectionStyleId = w.Field<int>("ConnectionStyleId"),
                                                                                                                             MaterialID = w.Field<int>("MaterialID"),
                                                                                                                             Material = w.Field<string>("Material"),
                                                                                                                             MaterialSteelID = w.Field<int?>("MaterialSteelID") == null ? 0 : w.Field<int>("MaterialSteelID"),
                                                                                                                             MaterialGrade = w.Field<string>("MaterialGrade"),
                                                                                                                             AnchorDisplaySize = w.Field<string>("AnchorDisplaySize"),
                                                                                                                             InsertFamilyId = w.Field<int?>("InsertFamilyId") == null ? 0 : w.Field<int>("InsertFamilyId"),
                                                                                                                             InsertFamilyName = w.Field<string>("InsertFamilyName"),
                                                                                                                         }).ToList().ToObservableCollection()
                                                                                                      }).ToList().ToObservableCollection()
                                                                               }).ToList().ToObservableCollection()
                                                 }).ToList().ToObservableCollection()
                               }).ToList().ToObservableCollection();
            }
            catch (Exception ex)
            {
                // The failure is only logged; anchorLists is still null here, because the
                // assignment above happens only after the whole tree is built.
                _applicationLogger.ErrorAsync("Error while run GetAnchorGroups()", ex, null);
            }
            // Null after any failure, otherwise the finished tree; an empty table gives an empty
            // collection.
            return anchorLists;
        }

        /// <summary>
        /// Same tree shape as GetAnchorGroups, but built from AnchorSize objects that already carry
        /// the group, type, brand and family names, for example a filtered subset of sizes that
        /// needs to be regrouped for display.
        /// </summary>
        public static ObservableCollection<AnchorGroup> GetAnchorGroupsData(this ObservableCollection<AnchorSize> GroupData)
        {
            if (_applicationLogger == null)
                _applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            ObservableCollection<AnchorGroup> anchorLists = null;
            try
            {
                // A null GroupData fails inside the grouping, is caught below and yields null.
                anchorLists = (from r in GroupData.AsEnumerable()
                               group r by new
                               {
                                   // Reads names from AnchorGroupName and AnchorTypeName, which
                                   // the leaf copies below do not set, so a tree built here cannot
                                   // be regrouped again by this method using its own leaves.
                                   AnchorGroup = r.AnchorGroupName,
                                   AnchorGroupId = r.AnchorGroupId
                               } into anchorGroup
                               select new AnchorGroup
                               {
                                   Name = anchorGroup.Key.AnchorGroup,
                                   Value = anchorGroup.Key.AnchorGroupId,
                                   IsGroupExpanded = true,
                                   AnchorType = (from o in anchorGroup
                                                 group o by new
                                                 {
                                                     AnchorType = o.AnchorTypeName,
                                                     AnchorTypeId = o.AnchorTypeId
                                                 } into anchorType
                                                 select new AnchorType
                                                 {
                                                     Name = anchorType.Key.AnchorType,
                                                     Value = anchorType.Key.AnchorTypeId,
                                                     AnchorConnectionstyles = (from s in anchorType
                                                                               group s by new
                                                                               {
                                                                                   // Key mirrors the DataSet version: brand and family
                                                                                   // names plus their ids.
                                                                                   AnchorBrand = s.AnchorBrand,
                                                                                   AnchorBrandId = s.AnchorBrandId,
                                                                                   AnchorFamily = s.AnchorFamilyName,
                                                                                   AnchorFamilyId = s.AnchorFamilyId
                                                                               } into anchorConnectionStyle
                                                                               select new AnchorConnectionStyle
                                                                               {
                                                                                   AnchorBrand = anchorConnectionStyle.Key.AnchorBrand,
                                                                                   AnchorFamily = anchorConnectionStyle.Key.AnchorFamily,
                                                                                   Image = Utilities.LoadImage("\\Images\\placeholder.png"),
                                                                                   AnchorMaterials = (from v in anchorConnectionStyle
                                                                                                      group v by new
                                                                                                      {
                                                                                                          // Groups on the Style property, which is stored on
                                                                                                          // the node as Connectionstyle.
                                                                                                          Material = v.Material,
                                                                                                          Connectionstyle = v.Style,
                                                                                                      } into materials
                                                                                                      select new AnchorMaterial
                                                                                                      {
                                                                                                          Name = materials.Key.Material,
                                                                                                          Connectionstyle = materials.Key.Connectionstyle,
                                                                                                          AnchorSizes = (from w in materials
                                                                                                                         select new AnchorSize
                                                                                                                         {
                                                                                                                             // Each leaf is a new AnchorSize that holds only the
                                                                                                                             // fields listed here; other properties keep their
                                                                                                                             // constructor defaults, and the input objects are
                                                                                                                             // never put into the tree. MaterialSteelID and
                                                                                                                             // InsertFamilyId are copied as they are unless null,
                                                                                                                             // and null becomes 0.
                                                                                                                             Diameter = w.Diameter,
                                                                                                                             Embedement = w.Embedement,
                                                                                                                             AnchorTypeId = w.AnchorTypeId,
                                                                                                                             AnchorGroupId = w.AnchorGroupId,
                                                                                                                             AnchorBrandId = w.AnchorBrandId,
                                                                                                                             AnchorFamilyId = w.AnchorFamilyId,
                                                                                                                             ConnectionStyleId = w.ConnectionStyleId,
                                                                                                                             MaterialID = w.MaterialID,
                                                                                                                             Material = w.Material,
                                                                                                                             MaterialSteelID = w.MaterialSteelID == null ? 0 : w.MaterialSteelID,
                                                                                                                             MaterialGrade = w.MaterialGrade,
                                                                                                                             AnchorDisplaySize = w.AnchorDisplaySize,
                                                                                                                             InsertFamilyId = w.InsertFamilyId == null ? 0 : w.InsertFamilyId,
                                                                                                                             InsertFamilyName = w.InsertFamilyName,
                                                                                                                         }).ToList().ToObservableCollection()
                                                                                                      }).ToList().ToObservableCollection()
                                                                               }).ToList().ToObservableCollection()
                                                 }).ToList().ToObservableCollection()
                               }).ToList().ToObservableCollection();
            }
            catch (Exception ex)
            {
                // Logged only; the method returns null, the same as GetAnchorGroups.
                _applicationLogger.ErrorAsync("Error while run GetAnchorGroups() data", ex, null);
            }
            return anchorLists;
        }
        /// <summary>
        /// Builds the four-level CBP tree: group, type, brand-and-family style, then one leaf per
        /// distinct material, diameter and embedment. Unlike GetAnchorGroups it has no try/catch,
        /// so a missing column, an empty DataSet or a DBNull in an int column throws to the caller.
        /// </summary>
        public static ObservableCollection<DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree.Group> GetAnchorGroups1(this DataSet ds)
        {
            // Evaluated eagerly through the ToList calls, so any exception surfaces here and not
            // later during binding.
            return (from r in ds.Tables[0].AsEnumerable()
                    group r by new
                    {
                        AnchorGroup = r.Field<string>("AnchorGroup"),
                        AnchorGroupId = r.Field<int>("AnchorGroupId")
                    } into anchorGroup
                    select new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree.Group
                    {
                        Name = anchorGroup.Key.AnchorGroup,
                        Value = anchorGroup.Key.AnchorGroupId,
                        IsGroupExpanded = true,
                        AnchorType = (from o in anchorGroup
                                      group o by new
                                      {
                                          AnchorType = o.Field<string>("AnchorType"),
                                          AnchorTypeId = o.Field<int>("AnchorTypeId")
                                      } into anchorType
                                      select new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree.Type
                                      {
                                          Name = anchorType.Key.AnchorType,
                                          Value = anchorType.Key.AnchorTypeId,
                                          AnchorConnectionstyles = (from s in anchorType
                                                                    group s by new
                                                                    {
                                                                        AnchorBrand = s.Field<string>("AnchorBrand"),
                                                                        AnchorBrandId = s.Field<int>("AnchorBrandId"),
                                                                        AnchorFamily = s.Field<string>("AnchorFamily"),
                                                                        AnchorFamilyId = s.Field<int>("AnchorFamilyId")
                                                                    } into anchorConnectionStyle
                                                                    select new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree.Style
                                                                    {
                                                                        AnchorBrand = anchorConnectionStyle.Key.AnchorBrand,
                                                                        AnchorFamily = anchorConnectionStyle.Key.AnchorFamily,
                                                                        Image = Utilities.LoadImage("\\Images\\placeholder.png"),
                                                                        DiameterEmbedmentMaterial = (from v in anchorConnectionStyle
                                                                                                     group v by new
                                                                                                     {
                                                                                                         // Diameter is read as a string in this tree, unlike
                                                                                                         // the double read by GetAnchorGroups, so the column
                                                                                                         // must hold text or the Field cast throws. Rows that
                                                                                                         // agree on all three values merge into one leaf.
                                                                                                         Material = v.Field<string>("Material"),
                                                                                                         Diameter = v.Field<string>("Diameter"),
                                                                                                         Embedement = v.Field<double>("Embedment"),
                                                                                                     } into materials
                                                                                                     select new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree.DiameterEmbedementMaterial
                                                                                                     {
                                                                                                         // Only the three key values are stored; ids and
                                                                                                         // grades from the source rows do not reach the CBP
                                                                                                         // leaves.
                                                                                                         Diameter = materials.Key.Diameter,
                                                                                                         Embedement = materials.Key.Embedement,
                                                                                                         Material = materials.Key.Material,
                                                                                                     }).ToList().ToObservableCollection()
                                                                    }).ToList().ToObservableCollection()
                                      }).ToList().ToObservableCollection()
                    }).ToList().ToObservableCollection();
        }

        /// <summary>
        /// Forces pending dispatcher work to run before returning, so a change made in a
        /// long-running UI-thread method becomes visible right away.
        /// </summary>
        public static void Refresh(this UIElement uiElement)
        {
            // Queues the empty delegate at Render priority and waits for it, so queued operations
            // at that priority or higher, such as layout and rendering, are processed before this
            // call returns.
            uiElement.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
        }

        /// <summary>
        /// Shared no-op used only as the marker operation for Refresh; it does nothing when run.
        /// </summary>
        private static Action EmptyDelegate = delegate () { };

        /// <summary>
        /// Copies each item into a new item of the same type, with the unit conversion below.
        /// </summary>
        public static ObservableCollection<T> ToObservableCollectionFromList<T>(this List<T> list) where T : new()
        {
            // Same-type copy: all conversion modes of the two-type overload still apply, so
            // copying a list can change numeric values (for example inches to millimetres when the
            // design unit is 2), and the result is null on any failure.
            return list.ToObservableCollectionFromList<T, T>();
        }

        /// <summary>
        /// Copies matching public properties from each TFrom into a new TTo. Names are matched
        /// case-insensitively, and numbers are converted between unit systems depending on the
        /// global design unit and the source's units. Any failing property logs, rethrows to the outer
        /// catch, and the whole call returns null.
        /// </summary>
        public static ObservableCollection<TTo> ToObservableCollectionFromList<TFrom, TTo>(this List<TFrom> list) where TTo : new()
        {
            // Resolved before the try block, so a failed service lookup escapes to the caller
            // instead of yielding null.
            if (_applicationLogger == null)
                _applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            try
            {
                // Results are collected into a List and wrapped only after every item has copied,
                // so a caller never receives a partly filled collection.
                var output = new List<TTo>();
                // Both property lists are gathered once per call and reused for every item; only
                // public instance properties take part.
                var toPropertyInfo = typeof(TTo).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                var fromPropertyInfo = typeof(TFrom).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                // A null list throws here and is turned into a null result by the outer catch.
                foreach (var data in list)
                {
                    // Each item starts from a fresh TTo, so a property that is skipped below
                    // (missing in TFrom, an image property, a null value or a value whose text is
                    // empty) keeps the default given by TTo's constructor.
                    TTo rawMat = new TTo();
                    // Four copy modes follow. Unit 2 converts imperial to metric, but a metric view
                    // (...UnitView, in mm, kN, MPa) is copied as-is. Any other unit with a design
                    // method copies as-is. A null design method converts metric to imperial. The
                    // views of EN 1992-4 and AS 5216 designs (3, 38) are in in., lb and psi as the
                    // others are (their metric twins are the ...Unit views too), so they take the same modes.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        // Checks the simple type name only, so any TFrom whose name ends in
                        // UnitView takes the pass-through branch, whatever its namespace.
                        if (!typeof(TFrom).Name.EndsWith("UnitView"))
                        {
                            foreach (var propTo in toPropertyInfo)
                            {
                                // Case-insensitive name match, so a source Embedment fills a
                                // target embedment; if several source properties match, the first
                                // one returned by GetProperties wins.
                                var propFrom = fromPropertyInfo.FirstOrDefault(p => p.Name.Equals(propTo.Name, StringComparison.OrdinalIgnoreCase));
                                // Image and ImageforTS are never copied in any mode, so image
                                // properties on the new item stay at their defaults.
                                if (propFrom != null && propFrom.Name != "ImageforTS" && propFrom.Name != "Image")
                                {
                                    // Reads the value boxed; the null and empty-text checks that
                                    // follow mean an empty string never overwrites the target's
                                    // default.
                                    var val = propFrom.GetValue(data);
                                    if (val != null && val != null && val.ToString() != string.Empty)
                                    {
                                        try
                                        {
                                            // Any boolean source goes through Convert.ToBoolean,
                                            // so the target property must itself accept a bool.
                                            if (propFrom.PropertyType == typeof(bool) || propFrom.PropertyType == Type.GetType("System.Boolean") || val.GetType() == Type.GetType("System.Boolean"))
                                            {
                                                propTo.SetValue(rawMat, Convert.ToBoolean(val));
                                            }
                                            else if (val is long || val is int || val is double)
                                            {
                                                // Quantity attributes are read from the target
                                                // property, so the target type decides which numbers
                                                // get converted and into which unit; a target
                                                // without them receives the number unconverted.
                                                var propAttributes = ExtensionMethods.GetPropertyAttributes(propTo);
                                                // An empty dictionary means no two-argument Quantity
                                                // attribute; a non-empty one is handed to
                                                // GetMetricValue, which converts only when both the
                                                // quantity and To entries are present.
                                                if (propAttributes.Count > 0)
                                                {
                                                    // Returns the source number converted from
                                                    // inch-pound to metric; for example, a Length of 2
                                                    // in becomes 50.8 mm, and if the conversion fails
                                                    // the original number is returned unconverted.
                                                    var value = GetMetricValue(rawMat, propFrom, val, propAttributes);
                                                    // DeckSize always receives a double, whatever the
                                                    // source property's type.
                                                    if (propFrom.Name == "DeckSize")
                                                    {
                                                        propTo.SetValue(rawMat, Convert.ToDouble(value));
                                                    }
                                                    else if (propFrom.Name == "Embedment" && GetPropertyType(propTo) == "String")
                                                    {
                                                        // set up the property values for the list that we are working with (AnchorSize)
                                                        propTo.SetValue(rawMat, value.ToString("R"));
                                                    }
                                                    else if (GetPropertyType(propFrom) == "Double")
                                                    {
                                                        // set up the property values for the list that we are working with (AnchorSize)
                                                        propTo.SetValue(rawMat, Convert.ToDouble(value));
                                                    }
                                                    else
                                                    {
                                                        // set up the property values for the list that we are working with (AnchorSize)
                                                        propTo.SetValue(rawMat, Convert.ToInt32(value));
                                                    }
                                                }
                                                else
                                                {
                                                    if (val.GetType() == Type.GetType("System.String"))
                                                    {
                                                        // set up the property values for the list that we are working with (AnchorSize)
                                                        propTo.SetValue(rawMat, val);
                                                    }
                                                    else if (val is double)
                                                    {
                                                        // Unconverted double copy for targets without a
                                                        // Quantity attribute.
                                                        propTo.SetValue(rawMat, Convert.ToDouble(val));
                                                    }
                                                    else
                                                    {
                                                        // Int and long values land as Int32; a long outside
                                                        // the Int32 range makes Convert.ToInt32 throw
                                                        // OverflowException, which is logged and rethrown,
                                                        // and the whole call then returns null.
                                                        propTo.SetValue(rawMat, Convert.ToInt32(val));
                                                    }
                                                }
                                            }
                                            else if (propFrom.Name == "Embedment" && GetPropertyType(propFrom) == "String")
                                            {
                                                var propAttributes = ExtensionMethods.GetPropertyAttributes(propTo);
                                                var value = GetMetricValue(rawMat, propFrom, val, propAttributes);
                                                // The "R" format writes the double in round-trip
                                                // form, so the stored text parses back to exactly
                                                // the same number.
                                                propTo.SetValue(rawMat, value.ToString("R"));
                                            }
                                            else
                                            {
                                                // Any other type (strings, enums, objects) is
                                                // assigned unchanged, so source and target property
                                                // types must be compatible or SetValue throws.
                                                propTo.SetValue(rawMat, val);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Collects the value, the target property, the target
                                            // property array, and the source property's type and
                                            // name into one message for the log before rethrowing.
                                            var logMessage = "Error " + val?.ToString() + propTo?.ToString() + toPropertyInfo?.ToString() + propFrom.PropertyType?.ToString() + propFrom.Name;
                                            _applicationLogger.ErrorAsync("Error while run ToObservableCollectionFromList() - " + logMessage, ex, null);
                                            // Rethrown so that one bad property fails the whole
                                            // copy; the outer catch then returns null for the
                                            // entire list.
                                            throw;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Metric view sources hold values already in metric units, so this
                            // loop copies them without consulting any Quantity attribute.
                            foreach (var propTo in toPropertyInfo)
                            {
                                var propFrom = fromPropertyInfo.FirstOrDefault(p => p.Name.Equals(propTo.Name, StringComparison.OrdinalIgnoreCase));
                                if (propFrom != null && propFrom.Name != "ImageforTS" && propFrom.Name != "Image")
                                {
                                    var val = propFrom.GetValue(data);
                                    if (val != null && val.ToString() != string.Empty)
                                    {
                                        try
                                        {
                                            // Checks the target type here rather than the source
                                            // type, so a target bool property is filled with
                                            // Convert.ToBoolean of whatever value arrives.
                                            if (propTo.PropertyType == typeof(bool) || val.GetType() == Type.GetType("System.Boolean"))
                                            {
                                                propTo.SetValue(rawMat, Convert.ToBoolean(val));
                                            }
                                            else if (val is long || val is int || val is double)
                                            {
                                                // Double stays double, int stays Int32; the
                                                // remaining numeric case, long, falls through to
                                                // text.
                                                if (val is double)
                                                {
                                                    propTo.SetValue(rawMat, Convert.ToDouble(val));
                                                }
                                                else if (val is int)
                                                {
                                                    propTo.SetValue(rawMat, Convert.ToInt32(val));
                                                }
                                                else
                                                {
                                                    // A long is stored as its decimal text, so in this
                                                    // mode the matching target property must accept a
                                                    // string.
                                                    propTo.SetValue(rawMat, Convert.ToString(val));
                                                }
                                            }
                                            else if (val.GetType() == Type.GetType("System.String"))
                                            {
                                                // String sources are written back as strings
                                                // unchanged.
                                                propTo.SetValue(rawMat, Convert.ToString(val));
                                            }
                                            else
                                            {
                                                // set up the property values for the list that we are working with (AnchorSize)
                                                propTo.SetValue(rawMat, val);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            var logMessage = "Error " + val?.ToString() + propTo?.ToString() + toPropertyInfo?.ToString() + propFrom.PropertyType?.ToString() + propFrom.Name;
                                            _applicationLogger.ErrorAsync("Error while run ToObservableCollectionFromList() - " + logMessage, ex, null);
                                            throw;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (Globals.Default.SelectedDesignMethod != null)
                    {
                        // Any design unit other than 2 combined with a selected design method
                        // copies values as they are; only the Embedment text case and long values
                        // change type.
                        foreach (var propTo in toPropertyInfo)
                        {
                            var propFrom = fromPropertyInfo.FirstOrDefault(p => p.Name.Equals(propTo.Name, StringComparison.OrdinalIgnoreCase));
                            if (propFrom != null && propFrom.Name != "ImageforTS" && propFrom.Name != "Image")
                            {
                                var val = propFrom.GetValue(data);
                                if (val != null && val.ToString() != string.Empty)
                                {
                                    try
                                    {
                                        if (propFrom.PropertyType == typeof(bool) || val.GetType() == Type.GetType("System.Boolean"))
                                        {
                                            propTo.SetValue(rawMat, Convert.ToBoolean(val));
                                        }
                                        else if (val is long || val is int || val is double)
                                        {
                                            // A numeric embedment going into a string target is
                                            // stored as plain Convert.ToString text without unit
                                            // conversion, for example 3.25 becomes "3.25".
                                            if (propFrom.Name == "Embedment" && GetPropertyType(propTo) == "String")
                                            {
                                                propTo.SetValue(rawMat, Convert.ToString(val));
                                            }
                                            else if (val is double)
                                            {
                                                // set up the property values for the list that we are working with (AnchorSize)
                                                propTo.SetValue(rawMat, Convert.ToDouble(val));
                                            }
                                            else if (val is int)
                                            {
                                                // set up the property values for the list that we are working with (AnchorSize)
                                                propTo.SetValue(rawMat, Convert.ToInt32(val));
                                            }
                                            else
                                            {
                                                // As in the metric-view mode, a long value is
                                                // written as text.
                                                propTo.SetValue(rawMat, Convert.ToString(val));
                                            }
                                        }
                                        else if (val.GetType() == Type.GetType("System.String"))
                                        {
                                            propTo.SetValue(rawMat, Convert.ToString(val));
                                        }
                                        else
                                        {
                                            propTo.SetValue(rawMat, val);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        var logMessage = "Error " + val?.ToString() + propTo?.ToString() + toPropertyInfo?.ToString() + propFrom.PropertyType?.ToString() + propFrom.Name;
                                        _applicationLogger.ErrorAsync("Error while run ToObservableCollectionFromList() - " + logMessage, ex, null);
                                        throw;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // No design method selected: numbers whose target has a Quantity attribute
                        // are converted from metric to inch-pound.
                        foreach (var propTo in toPropertyInfo)
                        {
                            // An outer per-property try adds a second log entry for any failure
                            // caught and rethrown by the inner handler.
                            try
                            {
                                var propFrom = fromPropertyInfo.FirstOrDefault(p => p.Name.Equals(propTo.Name, StringComparison.OrdinalIgnoreCase));
                                if (propFrom != null && propFrom.Name != "ImageforTS" && propFrom.Name != "Image")
                                {
                                    var val = propFrom.GetValue(data);
                                    if (val != null && val.ToString() != string.Empty)
                                    {
                                        try
                                        {
                                            if (propFrom.PropertyType == typeof(bool) || val.GetType() == Type.GetType("System.Boolean"))
                                            {
                                                propTo.SetValue(rawMat, Convert.ToBoolean(val));
                                            }
                                            else if (val is long || val is int || val is double)
                                            {
                                                var propAttributes = ExtensionMethods.GetPropertyAttributes(propTo);
                                                if (propAttributes.Count > 0)
                                                {
                                                    // Strength bounds are copied unconverted as doubles
                                                    // even when their target property carries a Quantity
                                                    // attribute.
                                                    if (propFrom.Name != "StrengthMinimum" && propFrom.Name != "StrengthMaximum")
                                                    {
                                                        // Returns the source number converted from metric to
                                                        // inch-pound; for example, a Length of 100 mm
                                                        // becomes about 3.937 in.
                                                        var value = GetImperialValue(rawMat, propFrom, val, propAttributes);
                                                        // Math.Round uses banker's rounding to the nearest
                                                        // whole number, so 2.5 becomes 2 and 3.5 becomes 4;
                                                        // this rounded value is used only by the integer
                                                        // branch.
                                                        var roundoff = Math.Round(value);
                                                        if (GetPropertyType(propFrom) == "Double")
                                                        {
                                                            // Double sources are kept to two decimal places, so
                                                            // 100 mm lands as 3.94 in, while an int source of
                                                            // 100 mm lands as 4.
                                                            propTo.SetValue(rawMat, Math.Round(Convert.ToDouble(value), 2), null);
                                                        }
                                                        else
                                                        {
                                                            // set up the property values for the list that we are working with (AnchorSize)
                                                            propTo.SetValue(rawMat, Convert.ToInt32(roundoff), null);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // set up the property values for the list that we are working with (AnchorSize)
                                                        propTo.SetValue(rawMat, Convert.ToDouble(val), null);
                                                    }
                                                }
                                                else
                                                {
                                                    if (val.GetType() == typeof(double))
                                                    {
                                                        // set up the property values for the list that we are working with (AnchorSize)
                                                        propTo.SetValue(rawMat, Convert.ToDouble(val), null);
                                                    }
                                                    else
                                                    {
                                                        // set up the property values for the list that we are working with (AnchorSize)
                                                        propTo.SetValue(rawMat, Convert.ToInt32(val), null);
                                                    }
                                                }
                                            }
                                            else if (val.GetType() == Type.GetType("System.String"))
                                            {
                                                // Strings are copied unchanged in this mode as well.
                                                propTo.SetValue(rawMat, Convert.ToString(val));
                                            }
                                            else
                                            {
                                                // Remaining types are assigned as they are and must
                                                // match the target property type.
                                                propTo.SetValue(rawMat, val, null);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            var logMessage = "Error " + val?.ToString() + propTo?.ToString() + toPropertyInfo?.ToString() + propFrom.PropertyType?.ToString() + propFrom.Name;
                                            _applicationLogger.ErrorAsync("Error while run ToObservableCollectionFromList() - " + logMessage, ex, null);
                                            throw;
                                        }

                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Logs the rethrown failure a second time before it reaches the
                                // outer catch, which logs it once more and returns null.
                                _applicationLogger.ErrorAsync("Error while run ToObservableCollectionFromList()", ex, null);
                                throw;
                            }
                        }
                    }
                    // A calculate-all row's names stand in the catalogue under each language
                    // (AnchorFamilyEnglish, AnchorFamily_English): the row takes the current one.
                    if (rawMat is BusinessObjects.BusinessObjects.AnchorData row)
                    {
                        // ??= fills a name only if the copy left it null, for example when TFrom
                        // has no property of that name or the value was null or empty; names that
                        // were already copied are kept.
                        row.AnchorGroup ??= DataAccess.Helper.Utility.GetLocalizedNameOnLang(data, Globals.Default.CurrentCulture, nameof(row.AnchorGroup));
                        row.AnchorBrand ??= DataAccess.Helper.Utility.GetLocalizedNameOnLang(data, Globals.Default.CurrentCulture, nameof(row.AnchorBrand));
                        row.AnchorFamily ??= DataAccess.Helper.Utility.GetLocalizedNameOnLang(data, Globals.Default.CurrentCulture, nameof(row.AnchorFamily));
                        row.AnchorType ??= DataAccess.Helper.Utility.GetLocalizedNameOnLang(data, Globals.Default.CurrentCulture, nameof(row.AnchorType));
                        row.MaterialGrade ??= DataAccess.Helper.Utility.GetLocalizedNameOnLang(data, Globals.Default.CurrentCulture, nameof(row.MaterialGrade));
                    }
                    // Added only after every property copied without throwing.
                    output.Add(rawMat);
                }
                // Wraps the fully built list; an empty input list gives an empty collection, not
                // null.
                return new ObservableCollection<TTo>(output);
            }
            catch (Exception ex)
            {
                // Any failure anywhere in the list is logged and the whole call returns null,
                // discarding the items already built.
                _applicationLogger.ErrorAsync("Error while run ToObservableCollectionFromList()", ex, null);
                return null;
            }
        }

        /// <summary>
        /// ToObservableCollectionFromList gives a metric design a masonry catalogue row (in in., lb and psi) with its lengths and
        /// areas in mm and mm2, but leaves its forces in lb (their quantity, LengthThin, it does not convert); the masonry engine
        /// reads a metric design's forces in kN, the units of the metric template's rows.
        /// </summary>
        public static void ForcesInKilonewtons(this DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorSizeAdditionalPropertiesForMechanicalAnchors row)
        {
            // Converts in place: 1000 lbf becomes about 4.448 kN. Nothing marks a row as
            // converted, so each row must pass through here once; a second call would scale the
            // forces down again.
            row.Nsa = UnitsNet.Force.FromPoundsForce(row.Nsa).Kilonewtons;
            row.Vsa = UnitsNet.Force.FromPoundsForce(row.Vsa).Kilonewtons;
            row.VsaEq = UnitsNet.Force.FromPoundsForce(row.VsaEq).Kilonewtons;
            row.NpUncr = UnitsNet.Force.FromPoundsForce(row.NpUncr).Kilonewtons;
            row.NpCr = UnitsNet.Force.FromPoundsForce(row.NpCr).Kilonewtons;
            row.NpEq = UnitsNet.Force.FromPoundsForce(row.NpEq).Kilonewtons;
        }

        /// <summary>
        /// Plain reflective copy by case-insensitive property name with no unit conversion, no bool
        /// handling and no localisation; it skips the same image properties and the same null or
        /// empty values as ToObservableCollectionFromList.
        /// </summary>
        public static ObservableCollection<TTo> ToObservableCollectionFromData<TFrom, TTo>(this List<TFrom> list) where TTo : new()
        {
            if (_applicationLogger == null)
                _applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            try
            {
                var output = new List<TTo>();
                var toPropertyInfo = typeof(TTo).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                var fromPropertyInfo = typeof(TFrom).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                foreach (var data in list)
                {
                    TTo rawMat = new TTo();
                    // Every target property is tried for every item; target properties with no
                    // matching source property keep their defaults.
                    foreach (var propTo in toPropertyInfo)
                    {
                        try
                        {
                            var propFrom = fromPropertyInfo.FirstOrDefault(p => p.Name.Equals(propTo.Name, StringComparison.OrdinalIgnoreCase));
                            if (propFrom != null && propFrom.Name != "ImageforTS" && propFrom.Name != "Image")
                            {
                                var val = propFrom.GetValue(data);
                                if (val != null && val.ToString() != string.Empty)
                                {
                                    try
                                    {
                                        // Values go through SetValue unchanged, so a value the
                                        // target property cannot take throws; it is logged,
                                        // rethrown, and the call returns null.
                                        propTo.SetValue(rawMat, val, null);
                                    }
                                    catch (Exception ex)
                                    {
                                        var logMessage = "Error " + val?.ToString() + propTo?.ToString() + toPropertyInfo?.ToString() + propFrom.PropertyType?.ToString() + propFrom.Name;
                                        _applicationLogger.ErrorAsync("Error while run ToObservableCollectionFromData() - " + logMessage, ex, null);
                                        throw;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The messages here and below name ToObservableCollectionFromList even
                            // though they come from this method.
                            _applicationLogger.ErrorAsync("Error while run ToObservableCollectionFromList()", ex, null);
                            throw;
                        }
                    }
                    output.Add(rawMat);
                }
                // Built only when every item copied; partial results are never returned.
                return new ObservableCollection<TTo>(output);
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error while run ToObservableCollectionFromList()", ex, null);
                // Null signals failure to callers; there is no partial collection.
                return null;
            }
        }

        /// <summary>
        /// Returns the simple CLR type name of the property, unwrapping Nullable: int? gives
        /// "Int32", double gives "Double" and string gives "String", which are the values the copy
        /// branches compare against.
        /// </summary>
        static string GetPropertyType(PropertyInfo type)
        {
            string name = string.Empty;
            // Only Nullable<T> is unwrapped; other generic types return their generic name, such
            // as "List`1".
            if (type.PropertyType.IsGenericType && type.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                name = Nullable.GetUnderlyingType(type.PropertyType).Name;
            }
            else
            {
                name = type.PropertyType.Name;
            }
            return name;
        }

        /// <summary>
        /// Converts one inch-pound number to metric according to the target's Quantity attribute;
        /// with anything other than exactly two attribute entries the number is returned
        /// unconverted.
        /// </summary>
        private static double GetMetricValue<T>(T objT, PropertyInfo pro, object val, Dictionary<string, object> propAttributes)
        {
            if (_applicationLogger == null)
                _applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            double result = 0.0;
            double value = 0.0;
            // The parsed number is both the conversion input and the fallback result, so an
            // unknown quantity or a failed conversion returns it as is; a non-numeric val throws
            // here, outside the try block, and reaches the caller's handler.
            value = result = Convert.ToDouble(val);
            try
            {
                // Two entries means GetPropertyAttributes found a two-argument Quantity attribute:
                // the quantity type and the To unit.
                if (propAttributes.Count == 2)
                {
                    // Takes the first value as the quantity type and the second as the target
                    // unit, the order in which GetPropertyAttributes adds them.
                    QuantityAttribute.QuantityType quantityType = (QuantityAttribute.QuantityType)propAttributes.Values.ElementAt(0);
                    int toMeasurementUnit = (int)propAttributes.Values.ElementAt(1);
                    switch (quantityType)
                    {
                        case QuantityAttribute.QuantityType.Length:
                            // Inch to millimetre: 2 in gives 50.8 mm.
                            value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(result, QuantityAttribute.QuantityType.Length.ToString(), LengthUnit.Inch.ToString(), LengthUnit.Millimeter.ToString()));
                            break;

                        case QuantityAttribute.QuantityType.Area:
                            // Square inch to square millimetre: 1 in² gives 645.16 mm².
                            value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(result, QuantityAttribute.QuantityType.Area.ToString(), AreaUnit.SquareInch.ToString(), AreaUnit.SquareMillimeter.ToString()));
                            break;

                        case QuantityAttribute.QuantityType.Pressure:
                            // A To value of -1 selects the default metric unit, N/mm²: 1000 psi
                            // gives about 6.895 N/mm².
                            if (toMeasurementUnit == -1)
                            {
                                value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(result, QuantityAttribute.QuantityType.Pressure.ToString(), PressureUnit.PoundForcePerSquareInch.ToString(), PressureUnit.NewtonPerSquareMillimeter.ToString()));
                            }
                            else
                            {
                                // Otherwise the To value is read as a UnitsNet PressureUnit enum
                                // value, and psi is converted into that unit by its name.
                                var toMeasurementUnits = (PressureUnit)Enum.ToObject(typeof(PressureUnit), toMeasurementUnit);
                                value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(result, QuantityAttribute.QuantityType.Pressure.ToString(), PressureUnit.PoundForcePerSquareInch.ToString(), toMeasurementUnits.ToString()));
                            }
                            break;

                        case QuantityAttribute.QuantityType.Force:
                            // Pound-force to kilonewton: 1000 lbf gives about 4.448 kN.
                            value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(result, QuantityAttribute.QuantityType.Force.ToString(), ForceUnit.PoundForce.ToString(), ForceUnit.Kilonewton.ToString()));
                            break;

                        case QuantityAttribute.QuantityType.Temperature:
                            // Celsius is rounded to a whole degree by Convert.ToInt32: 212 °F
                            // gives 100 °C, and 70 °F (about 21.1 °C) gives 21.
                            value = Convert.ToInt32(UnitsNet.UnitConverter.ConvertByName(result, QuantityAttribute.QuantityType.Temperature.ToString(), TemperatureUnit.DegreeFahrenheit.ToString(), TemperatureUnit.DegreeCelsius.ToString()));
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Conversion errors are logged through the static Log rather than the application
                // logger, and the unconverted number is returned.
                Log.WriteLog("Error in converting Imperial to Metric" + e, LogType.Exception);
            }
            // Still the input number unless one of the cases above converted it.
            return value;
        }

        /// <summary>
        /// Mirror of GetMetricValue, converting from metric to inch-pound with the same attribute
        /// rules, the same fallback to the unconverted number and the same behaviour on parse
        /// failure.
        /// </summary>
        private static double GetImperialValue<T>(T objT, PropertyInfo pro, object val, Dictionary<string, object> propAttributes)
        {
            if (_applicationLogger == null)
                _applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            double result = 0.0;
            double value = 0.0;
            // Parsed outside the try block, so a non-numeric value throws to the copy loop, whose
            // handler logs and rethrows it.
            value = result = Convert.ToDouble(val);
            try
            {
                if (propAttributes.Count == 2)
                {
                    QuantityAttribute.QuantityType quantityType = (QuantityAttribute.QuantityType)propAttributes.Values.ElementAt(0);
                    int toMeasurementUnit = (int)propAttributes.Values.ElementAt(1);
                    switch (quantityType)
                    {
                        case QuantityAttribute.QuantityType.Length:
                            // Millimetre to inch: 25.4 mm gives 1 in.
                            value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(result, QuantityAttribute.QuantityType.Length.ToString(), LengthUnit.Millimeter.ToString(), LengthUnit.Inch.ToString()));
                            break;

                        case QuantityAttribute.QuantityType.Area:
                            value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(result, QuantityAttribute.QuantityType.Area.ToString(), AreaUnit.SquareMillimeter.ToString(), AreaUnit.SquareInch.ToString()));
                            break;

                        case QuantityAttribute.QuantityType.Pressure:
                            // With To equal to -1 the source is taken as N/mm², otherwise as the
                            // PressureUnit the To value names; either way the result is psi.
                            if (toMeasurementUnit == -1)
                            {
                                value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(result, QuantityAttribute.QuantityType.Pressure.ToString(), PressureUnit.NewtonPerSquareMillimeter.ToString(), PressureUnit.PoundForcePerSquareInch.ToString()));
                            }
                            else
                            {
                                // Enum.ToObject does not check that the number is a defined
                                // PressureUnit; an undefined value produces a name UnitsNet cannot
                                // resolve, the conversion throws, and the catch returns the
                                // unconverted number.
                                var toMeasurementUnits = (PressureUnit)Enum.ToObject(typeof(PressureUnit), toMeasurementUnit);
                                value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(result, QuantityAttribute.QuantityType.Pressure.ToString(), toMeasurementUnits.ToString(), PressureUnit.PoundForcePerSquareInch.ToString()));
                            }
                            break;

                        case QuantityAttribute.QuantityType.Force:
                            // Kilonewton to pound-force: 1 kN gives about 224.8 lbf.
                            value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(result, QuantityAttribute.QuantityType.Force.ToString(), ForceUnit.Kilonewton.ToString(), ForceUnit.PoundForce.ToString()));
                            break;

                        case QuantityAttribute.QuantityType.Temperature:
                            // Fahrenheit is rounded to a whole degree: 21 °C gives 69.8 °F, stored
                            // as 70.
                            value = Convert.ToInt32(UnitsNet.UnitConverter.ConvertByName(result, QuantityAttribute.QuantityType.Temperature.ToString(), TemperatureUnit.DegreeCelsius.ToString(), TemperatureUnit.DegreeFahrenheit.ToString()));

                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Logged through the static Log; the unconverted number is returned.
                Log.WriteLog("Error in converting Metric to Imperial" + e, LogType.Exception);
            }
            return value;
        }

        /// <summary>
        /// Builds the attribute entries used by the unit converters: at most two keys, "Quantity"
        /// holding the attribute's first constructor argument and "To" holding its second. A
        /// property without a qualifying attribute gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, object> GetPropertyAttributes(PropertyInfo property)
        {
            var propAttributes = new Dictionary<string, object>();
            foreach (var attrData in property.GetCustomAttributesData())
            {
                // Accepts both Quantity attribute types, the one in Shared.CustomAttributes and
                // the one in the global BusinessObjects namespace; both feed the same two keys.
                if (attrData.AttributeType == typeof(QuantityAttribute) || attrData.AttributeType == typeof(global::BusinessObjects.QuantityAttribute))
                {
                    // Only attribute instances built with at least two constructor arguments
                    // count; a one-argument Quantity attribute is ignored and the property is
                    // copied unconverted.
                    if (attrData.ConstructorArguments.Count > 1)
                    {
                        // Uses the attribute class name, so both attribute types share the key
                        // "Quantity"; if a property carries both, the later one overwrites the
                        // earlier one's values.
                        var attributeName = attrData.Constructor.DeclaringType.Name;
                        if (attributeName.EndsWith("Attribute"))
                        {
                            // Strips the nine-character "Attribute" suffix: "QuantityAttribute"
                            // becomes "Quantity".
                            attributeName = attributeName.Substring(0, attributeName.Length - 9);
                        }
                        // Indexer assignment rather than Add, so a repeated attribute replaces
                        // values instead of throwing on a duplicate key.
                        propAttributes[attributeName] = attrData.ConstructorArguments[0].Value;
                        propAttributes["To"] = attrData.ConstructorArguments[1].Value;
                    }
                }
            }
            return propAttributes;
        }
    }
}
