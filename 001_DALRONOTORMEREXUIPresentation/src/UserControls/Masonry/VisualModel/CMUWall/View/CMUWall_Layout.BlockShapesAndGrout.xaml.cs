/*
 * Builds the Eyeshot solids for masonry units in the CMU wall view. Block bodies are made by
 * cutting rounded core outlines out of a block-sized rectangle and extruding what is left, while
 * grout fills are the core outlines extruded on their own. Each shape is drawn in block-local
 * coordinates, with x along the block length, y across its width and the extrusion along z; only
 * the head joint box is moved to a position the caller gives. The methods read shared dimension
 * fields such as BlockW, WebT, FaceShellT, earL, cornerR, HalfBlockL, BlockL, BlockH and JointH,
 * and several pick a variant from the structure or unit form selected in _valuesTo3D. Grout pieces
 * repeat the x ranges of the matching block holes so that they fill those cores, and two outline
 * helpers give cores that are square on one side where grout meets an open block end.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using devDept.Serialization;
using FontAwesome.WPF;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Xml.Linq;
using Application = System.Windows.Application;
using Brushes = System.Windows.Media.Brushes;
using Color = System.Windows.Media.Color;
using DockPanel = System.Windows.Controls.DockPanel;
using Point = System.Windows.Point;
using Point3D = devDept.Geometry.Point3D;
using Size = System.Windows.Size;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using MasonryStructure = CMUWallLookupTableColumns.MasonryStructure;
    using MasonryUnitForm = CMUWallLookupTableColumns.MasonryUnitForm;
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// Center Body of BlockStructure for Left Bond Stack.
        /// </summary>
        /// <param name="height"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private Solid CreateStructureRightHalfBlockForLeftBond(double height, double len)
        {
            // The half block body is cut from a HalfBlockL by BlockW rectangle, and its cores are
            // inset by WebT on both long sides, so the walls along y here are WebT thick rather
            // than FaceShellT. The len argument does not change the shape.
            double cwebH = BlockW - 2 * WebT;

            Solid box = null;

            using (Region outer = Region.CreateRectangle(HalfBlockL, BlockW))
            {
                // The first hole is halfLen + 2*WebT = HalfBlockL - WebT wide and starts at x =
                // WebT, so it reaches the right edge at HalfBlockL and leaves that end open. For
                // example, HalfBlockL 8 and WebT 1 give halfLen 5 and a hole running from 1 to 8.
                double halfLen = HalfBlockL - WebT * 3;

                double coreW = halfLen / 2d;
                List<Region> inners = new List<Region>();

                double cx = WebT, cy = WebT;

                //left half cutout 
                for (int c = 0; c < 2; c++)
                {
                    double w = c == 0 ? halfLen + (2 * WebT) : coreW;
                    using (Region hole = Region.CreateRoundedRectangle(w, cwebH, cornerR))
                    {
                        hole.Translate(cx, cy, 0);
                        inners.Add(hole);
                    }
                    cx += w + WebT;
                }

                // Difference subtracts all collected holes from the outer rectangle in one call,
                // and the remaining profile is extruded by height using the shared deviation
                // tolerance.
                using (Region netRegion = Region.Difference(outer, inners.ToArray()))
                {
                    box = netRegion.ExtrudeAsSolid(height, deviation);
                    // Block bodies are coloured per entity in LightGray, tagged with the "wall"
                    // line type and made unselectable; each block builder in this class sets these
                    // same four properties.
                    box.ColorMethod = colorMethodType.byEntity;
                    box.Color = System.Drawing.Color.LightGray;
                    box.LineTypeName = "wall";
                    box.Selectable = false;
                }
            }
            return box;
        }

        private Solid CreateOpenEndRightHalfBlockForRightRunningBond(double height, double len)
        {
            // A single hole (len - WebT)/2 + cornerR wide is shifted left by cornerR, so its
            // rounded left corners fall outside the rectangle and the cut has a square, open left
            // end at x = 0. With len 16, WebT 1 and cornerR 0.5, the hole spans -0.5 to 7.5,
            // leaving solid block from 7.5 to 16 between the face shells.
            double cwebH = BlockW - 2 * FaceShellT;

            Solid box = null;

            using (Region outer = Region.CreateRectangle(len, BlockW))
            {
                using (Region hole = Region.CreateRoundedRectangle((len - WebT) / 2d + cornerR, cwebH, cornerR))
                {
                    hole.Translate(-cornerR, FaceShellT, 0);
                    using (Region netRegion = Region.Difference(outer, hole))
                    {
                        box = netRegion.ExtrudeAsSolid(height, deviation);
                        box.ColorMethod = colorMethodType.byEntity;
                        box.Color = System.Drawing.Color.LightGray;
                        box.LineTypeName = "wall";
                        box.Selectable = false;
                    }
                }
            }
            return box;
        }

        private Solid CreateOpenLeftHalfBlockForLeftRunning(double height, double len)
        {
            double cwebH = BlockW - 2 * FaceShellT;

            Solid box = null;

            using (Region outer = Region.CreateRectangle(len, BlockW))
            {
                // halfLen is what remains after one face shell, one web and one ear. The first
                // hole starts at FaceShellT. The second starts at FaceShellT + halfLen + WebT,
                // which equals len - earL, and it cuts through the right end whenever halfLen
                // exceeds earL. With len 8, FaceShellT 1.25, WebT 1 and earL 1.5, halfLen is 4.25
                // and the holes span 1.25–5.5 and 6.5–10.75.
                double halfLen = len - FaceShellT - WebT - earL;

                List<Region> inners = new List<Region>();

                double cx = FaceShellT, cy = FaceShellT;

                //left half cutout            
                for (int c = 0; c < 2; c++)
                {
                    double w = halfLen;
                    using (Region hole = Region.CreateRoundedRectangle(w, cwebH, cornerR))
                    {
                        hole.Translate(cx, cy, 0);
                        inners.Add(hole);
                    }
                    cx += w + WebT;
                }

                using (Region netRegion = Region.Difference(outer, inners.ToArray()))
                {
                    box = netRegion.ExtrudeAsSolid(height, deviation);
                    box.ColorMethod = colorMethodType.byEntity;
                    box.Color = System.Drawing.Color.LightGray;
                    box.LineTypeName = "wall";
                    box.Selectable = false;

                }


            }
            return box;
        }

        private Solid CreateOpenEndLeftHalfBlockForRunningLeftBond(double height, double len)
        {
            double cwebH = BlockW - 2 * WebT;

            Solid box = null;

            // The outer profile is shortened by JointH, but the hole, len - 2*WebT wide from x =
            // WebT, still ends at len - WebT. The right wall is therefore WebT - JointH thick and
            // opens only when JointH is at least WebT. With len 8, WebT 1 and JointH 0.375, the
            // outer is 7.625 long, the hole spans 1–7 and the wall is 0.625.
            using (Region outer = Region.CreateRectangle(len - JointH, BlockW))
            {
                using (Region hole = (Region.CreateRoundedRectangle(len - 2 * WebT, cwebH, cornerR)))
                {
                    hole.Translate(WebT, WebT, 0);
                    using (Region netRegion = Region.Difference(outer, hole))
                    {
                        box = netRegion.ExtrudeAsSolid(height, deviation);
                        box.ColorMethod = colorMethodType.byEntity;
                        box.Color = System.Drawing.Color.LightGray;
                        box.LineTypeName = "wall";
                        box.Selectable = false;

                    }
                }
            }
            return box;
        }


        /// <summary>
        /// HalfBlock the block line for all row.
        /// </summary>
        /// <param name="height"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private Solid CreateOpenHalfBlockForRightRunning(double height, double len)
        {
            double cwebH = BlockW - 2 * FaceShellT;

            Solid box = null;

            using (Region outer = Region.CreateRectangle(len, BlockW))
            {
                double halfLen = len - FaceShellT - WebT - earL;

                List<Region> inners = new List<Region>();

                // Starting the cursor at earL - halfLen puts the first hole's right edge exactly
                // at earL, so the left end is cut open. The second hole then runs from earL + WebT
                // to len - FaceShellT, which mirrors CreateOpenLeftHalfBlockForLeftRunning. With
                // len 8, the holes span -2.75–1.5 and 2.5–6.75.
                double csa = earL - halfLen;

                double cy = FaceShellT;

                for (int c = 0; c < 2; c++)
                {
                    double w = halfLen;
                    using (Region hole = Region.CreateRoundedRectangle(w, cwebH, cornerR))
                    {
                        hole.Translate(csa, cy, 0);
                        inners.Add(hole);
                        csa += w + WebT;
                    }

                }

                using (Region netRegion = Region.Difference(outer, inners.ToArray()))
                {
                    box = netRegion.ExtrudeAsSolid(height, deviation);
                    box.ColorMethod = colorMethodType.byEntity;
                    box.Color = System.Drawing.Color.LightGray;
                    box.LineTypeName = "wall";
                    box.Selectable = false;

                }


            }
            return box;
        }

        /// <summary>
        /// HalfBlock the block line for all row.
        /// </summary>
        /// <param name="height"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private Solid CreateOpenEndHalfBlockForRightRunningRightBond(double height, double len)
        {
            double cwebH = BlockW - 2 * FaceShellT;

            Solid box = null;

            using (Region outer = Region.CreateRectangle(len, BlockW))
            {
                // One hole runs from earL + WebT to len - FaceShellT and leaves the left end solid
                // over earL + WebT; CreateOpenEndRigthHalfGroutMesh fills this same span.
                using (Region hole = Region.CreateRoundedRectangle(len - FaceShellT - WebT - earL, cwebH, cornerR))
                {
                    hole.Translate(earL + WebT, FaceShellT, 0);
                    using (Region netRegion = Region.Difference(outer, hole))
                    {
                        box = netRegion.ExtrudeAsSolid(height, deviation);
                        box.ColorMethod = colorMethodType.byEntity;
                        box.Color = System.Drawing.Color.LightGray;
                        box.LineTypeName = "wall";
                        box.Selectable = false;

                    }
                }
            }
            return box;
        }
        private Solid CreateStructureBlock(int coreCount, double height, double BlockL)
        {
            // The core width below divides by coreCount - 2, because two of the holes are end cuts
            // rather than interior cores. The BlockL parameter hides the field of the same name,
            // so the length comes from the caller.
            if (coreCount < 2) throw new ArgumentException("coreCount must be >= 2");

            Solid box = null;

            using (Region outer = Region.CreateRectangle(BlockL, BlockW))
            {
                double cwebH = BlockW - 2 * FaceShellT;
                // Starting at earL - coreW makes the first hole end exactly at earL. For example,
                // BlockL 16, WebT 1, earL 1.5 and coreCount 4 give coreW 5 and holes at -3.5–1.5,
                // 2.5–7.5, 8.5–13.5 and 14.5–19.5. That leaves webs at 1.5–2.5, 7.5–8.5 and
                // 13.5–14.5, with both ends cut open for earL.
                double coreW = (BlockL - 3 * WebT - 2 * earL) / (coreCount - 2);

                List<Region> inners = new List<Region>();

                double cx = earL - coreW, cy = FaceShellT;

                for (int c = 0; c < coreCount; c++)
                {
                    double w = coreW;
                    using (Region hole = Region.CreateRoundedRectangle(w, cwebH, cornerR))
                    {
                        hole.Translate(cx, cy, 0);
                        inners.Add(hole);
                        cx += w + WebT;
                    }

                }

                using (Region netRegion = Region.Difference(outer, inners.ToArray()))
                {
                    box = netRegion.ExtrudeAsSolid(height, deviation);
                    box.LineTypeName = "wall";
                    box.ColorMethod = colorMethodType.byEntity;
                    box.Color = System.Drawing.Color.LightGray;
                    box.Selectable = false;
                }


            }
            return box;
        }

        #region greout for whole wall row 

        /// <summary>
        /// Grout for full block line for the entire wall row.
        /// </summary>
        /// <returns></returns>
        private List<Solid> CreateFullGroutMeshes(int row, int coursesup, int coursesDown, int groutCores, bool isLastRow = false)
        {
            try
            {
                List<Solid> boxes = new List<Solid>();

                double cwebH = BlockW - 2 * FaceShellT;

                // This uses the same core width formula and the BlockL field as
                // CreateStructureBlock, and starts at earL + WebT, so the two solids line up with
                // that block's first two interior cores: 2.5–7.5 and 8.5–13.5 in the coreCount 4
                // example. The loop makes two solids whatever groutCores is.
                double coreW = (BlockL - 3 * WebT - 2 * earL) / (groutCores - 2);


                double cx = earL + WebT, cy = FaceShellT;

                for (int c = 0; c < 2; c++)
                {
                    double w = coreW;
                    using (Region hole = Region.CreateRoundedRectangle(w, cwebH, cornerR))
                    {
                        hole.Translate(cx, cy, 0);
                        // Each grout column is extruded BlockH + JointH tall, so it also spans one
                        // joint height.
                        boxes.Add(hole.ExtrudeAsSolid(BlockH + JointH, deviation));
                    }

                    cx += w + WebT;
                }

                return boxes;

            }
            catch (Exception ex)
            {
                // Any exception is logged and the method returns null, so callers receive either
                // the two solids or null.
                applicationLogger.ErrorAsync("CMUWall - Error in function CreateFullGroutMeshes(): ", ex);
                return null;
            }
        }

        /// <summary>
        /// Grout for full block line for the entire wall row.
        /// </summary>
        /// <returns></returns>
        private List<Solid> CreateOpenEndGroutMeshes(int row, int coursesup, int coursesDown, int groutCores, bool isLastRow = false)
        {
            try
            {
                List<Solid> boxes = new List<Solid>();

                double cwebH = BlockW - 2 * FaceShellT;


                int count = groutCores;
                // Each piece is half of BlockL less one web. The first piece runs from 0 using the
                // outline that is square on its left; later pieces use the outline that is square
                // on its right, with one WebT gap between them. With BlockL 16 and WebT 1, two
                // cores give 0–7.5 and 8.5–16, which together cover the whole length. These are
                // extruded BlockH only, with no joint.
                double coreW = (BlockL - 1 * WebT) / 2; // Area between face shells / number of cores for this masonry unit

                double cx = 0, cy = FaceShellT; // Move the cursor to the correct start point


                for (int c = 0; c < count; c++)
                {
                    double w = coreW;
                    if (c == 0)
                    {
                        using (Region hole = CreateLeftHalfCoreGroutSafe(w, cwebH, cornerR))
                        {
                            hole.Translate(cx, cy, 0);
                            boxes.Add(hole.ExtrudeAsSolid(BlockH, deviation));
                        }
                    }
                    else
                    {
                        using (Region hole = CreateRightHalfCoreGroutSafe(w, cwebH, cornerR))
                        {
                            hole.Translate(cx, cy, 0);
                            boxes.Add(hole.ExtrudeAsSolid(BlockH, deviation));
                        }
                    }

                    cx += w + WebT;
                }

                return boxes;

            }
            catch (Exception ex)
            {
                // On failure the exception is logged and null is returned instead of a partial
                // list.
                applicationLogger.ErrorAsync("CMUWall - Error in function CreateFullGroutMeshes(): ", ex);
                return null;
            }
        }

        /// <summary>
        /// A core outline rounded only on its left corners and square on its right edge, so it can
        /// sit flush against an open block end. The origin is at the top-left and the outline runs
        /// A, F, E, D, C, B back to A, the way the arcs turn.
        /// </summary>
        private Region CreateRightHalfCoreGroutSafe(double outerW, double outerH, double R)
        {
            // Both arc centres sit R in from the left edge. The lower arc turns from π/2 (point E)
            // to π (point D) and the upper from π (C) to 3π/2 (B), so the six pieces join end to
            // end. The straight edges keep their direction only while W ≥ R and H ≥ 2R.
            double W = outerW, H = outerH;
            var Ptr = new Point3D(R, R);
            var Ptr2 = new Point3D(R, H - R);
            var A = new Point3D(W, 0);
            var B = new Point3D(R, 0);
            var C = new Point3D(0, R);
            var D = new Point3D(0, H - R);
            var E = new Point3D(R, H);
            var F = new Point3D(W, H);

            CompositeCurve boundary = new CompositeCurve(new ICurve[]
            {
        new Line(A, F),                                      // right
        new Line(F, E),                                      // bottom
        new Arc(Ptr2, R, Math.PI / 2, Math.PI),              // BL corner
        new Line(D, C),                                      // left
        new Arc(Ptr, R, Math.PI, 3 * Math.PI / 2),           // TL corner
        new Line(B, A)                                       // top
            });

            return new Region(boundary);
        }

        private Region CreateLeftHalfCoreGroutSafe(double outerW, double outerH, double R)
        {
            // This mirrors CreateRightHalfCoreGroutSafe: the outline is square along x = 0 and
            // rounded at both right corners, for grout whose left side meets an open end. Each arc
            // is given by its centre, start and end points, so tr joins O1 to O2 and br joins O3
            // to O4. It needs W ≥ R and H ≥ 2R for the edges to keep their direction.
            double W = outerW, H = outerH;

            var Ptr = new Point3D(W - R, R);       // (top-right arc center)
            var Pbr = new Point3D(W - R, H - R);   // (bottom-right arc center)

            // Outer boundary (clockwise order)
            var O0 = new Point3D(0, 0);            // top-left
            var O1 = new Point3D(W - R, 0);          // top, end of top edge
            var O2 = new Point3D(W, R);            // right-top start
            var O3 = new Point3D(W, H - R);          // right-bottom start
            var O4 = new Point3D(W - R, H);          // bottom, end of bottom edge
            var O5 = new Point3D(0, H);            // left-bottom

            var tr = new Arc(Ptr, O1, O2);
            var br = new Arc(Pbr, O3, O4);

            CompositeCurve boundary = new CompositeCurve(new ICurve[]
            {
        new Line(O0, O1),       // top
        tr,                     // right-top corner
        new Line(O2, O3),       // right wall down
        br,                     // right-bottom corner
        new Line(O4, O5),       // bottom
        new Line(O5, O0)        // left wall up
            });

            return new Region(boundary);
        }

        #endregion


        /// <summary>
        /// Grout for full block line for the entire wall row.
        /// </summary>
        /// <returns></returns>
        private List<Solid> CreateFullBondLeftAndRightGrout(double webT, int groutCores, double len, int coursesDown, int coursesUp, int r)
        {
            // RunningRight is sent to the mirrored layout; every other structure takes the two
            // cores below, which start at the left face shell.
            if (_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.RunningRight)
            {
                return CreateFullRunningRightGrout(len, groutCores);
            }


            List<Solid> boxes = new List<Solid>();

            double cwebH = BlockW - 2 * FaceShellT;

            // The two cores together fill len minus one face shell, two webs and one ear, so the
            // second core ends at len - WebT - earL. With len 16, FaceShellT 1.25, WebT 1 and earL
            // 1.5, coreW is 5.625 and the cores span 1.25–6.875 and 7.875–13.5.
            double coreW = (len - FaceShellT - 2 * WebT - earL) / 2; // Area between face shells / number of cores for this masonry unit

            double cx = FaceShellT, cy = FaceShellT; // Move the cursor to the correct start point


            for (int c = 0; c < 2; c++)
            {
                double w = coreW;
                using (Region hole = Region.CreateRoundedRectangle(w, cwebH, cornerR))
                {
                    hole.Translate(cx, cy, 0);
                    boxes.Add(hole.ExtrudeAsSolid(BlockH + JointH, deviation));
                }

                cx += w + WebT;
            }

            return boxes;
        }
        private List<Solid> CreateFullRunningRightGrout(double len, int groutCores)
        {
            List<Solid> boxes = new List<Solid>();

            double cwebH = BlockW - 2 * FaceShellT;

            double coreW = (len - FaceShellT - 2 * WebT - earL) / 2;

            // This uses the same core width, but starting at earL + WebT makes the last core end
            // at len - FaceShellT, mirroring the left-hand layout. In the example above, the cores
            // span 2.5–8.125 and 9.125–14.75.
            double cx = earL + WebT, cy = FaceShellT;

            // Starting at 1 yields groutCores - 1 solids, so three grout cores give two pieces,
            // and groutCores of 1 or less returns an empty list.
            for (int c = 1; c < groutCores; c++)
            {
                double w = coreW;
                using (Region hole = Region.CreateRoundedRectangle(w, cwebH, cornerR))
                {
                    hole.Translate(cx, cy, 0);
                    boxes.Add(hole.ExtrudeAsSolid(BlockH + JointH, deviation));
                }

                cx += w + WebT;
            }

            return boxes;
        }







        #region Left and right wall grout

        private List<Solid> CreateOpenEndLeftAndRightGrout(double webT, int groutCount, double len, int courseUp, int courseDwn, int row, int blockLeft, int blockRight, bool isCenterBlock = false)
        {

            // The incoming groutCount is overwritten: it becomes 2 for SplitFaceandScored units
            // and 3 for any other form.
            if (_valuesTo3D.SelectedMasonryUnitForm.Value == (int)MasonryUnitForm.SplitFaceandScored)
            {
                groutCount = 2;
            }
            else
            {
                groutCount = 3;
            }

            List<Solid> boxes = new List<Solid>();

            double cwebH = BlockW - 2 * FaceShellT;

            // coreW is a core closed by a face shell on one side, while coreWHalf runs from the
            // mid web to the very block end. With len 16, FaceShellT 1.25 and WebT 1, coreW is
            // 6.25 and coreWHalf is 7.5.
            double coreW = (len / 2) - FaceShellT - WebT / 2; // Area between face shells / number of cores for this masonry unit
            double coreWHalf = len / 2 - WebT / 2;

            double cx = FaceShellT, cy = FaceShellT; // Move the cursor to the correct start point


            // For RunningRight the cursor starts at 0, so the square left edge of the first piece
            // sits on the block's open left end; all other structures start at FaceShellT.
            if (_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.RunningRight)
            {
                cx = 0;
            }
            for (int c = 0; c < groutCount; c++)
            {
                double w;

                // For RunningLeft, a rounded core comes first (1.25–7.5 in the example) and then
                // pieces that are square on the right; the first of these ends exactly at len
                // (8.5–16). The else branch puts a left-square piece first (0–7.5 for
                // RunningRight) and then rounded cores (8.5–14.75). Structures other than the two
                // running ones also take the else branch, but keep cx = FaceShellT.
                if (_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.RunningLeft)
                {
                    w = (c == 0) ? coreW : coreWHalf;
                    if (c == 0)
                    {
                        using (Region hole = Region.CreateRoundedRectangle(w, cwebH, cornerR))
                        {
                            hole.Translate(cx, cy, 0);
                            boxes.Add(hole.ExtrudeAsSolid(BlockH, deviation));
                        }
                    }
                    else
                    {
                        using (Region hole = CreateRightHalfCoreGroutSafe(w, cwebH, cornerR))
                        {
                            hole.Translate(cx, cy, 0);
                            boxes.Add(hole.ExtrudeAsSolid(BlockH, deviation));
                        }
                    }
                }
                else
                {
                    w = (c == 0) ? coreWHalf : coreW;
                    if (c == 0)
                    {
                        using (Region hole = CreateLeftHalfCoreGroutSafe(w, cwebH, cornerR))
                        {
                            hole.Translate(cx, cy, 0);
                            boxes.Add(hole.ExtrudeAsSolid(BlockH, deviation));
                        }
                    }
                    else
                    {
                        using (Region hole = Region.CreateRoundedRectangle(w, cwebH, cornerR))
                        {
                            hole.Translate(cx, cy, 0);
                            boxes.Add(hole.ExtrudeAsSolid(BlockH, deviation));
                        }
                    }
                }



                // In both branches the cursor advances by the width of the piece just placed plus
                // one web.
                cx += w + WebT;
            }

            return boxes;
        }


        #endregion

        private Solid CreateOpenEndRigthHalfGroutMesh(int row, int courseUp, double len, int courseDown)
        {
            double cwebH = BlockW - 2 * FaceShellT;
            // The core spans earL + WebT to len - FaceShellT, matching the hole of
            // CreateOpenEndHalfBlockForRightRunningRightBond.
            double coreW = len - FaceShellT - WebT - earL;

            Solid box = null;

            // RunningRight gets a fully rounded core; every other structure gets the outline whose
            // square right edge lies at len - FaceShellT.
            using (Region hole = _valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.RunningRight ? Region.CreateRoundedRectangle(coreW, cwebH, cornerR) : CreateRightHalfCoreGroutSafe(coreW, cwebH, cornerR))
            {
                hole.Translate(earL + WebT, FaceShellT, 0);

                // The core is extruded BlockH + JointH tall and, unlike the block bodies, tagged
                // "grout" and coloured DarkGray.
                box = hole.ExtrudeAsSolid(BlockH + JointH, deviation);
                box.Selectable = false;
                box.LineTypeName = "grout";
                box.Color = System.Drawing.Color.DarkGray;
            }
            return box;

        }

        private Solid CreateOpenEndLeftHalfGroutMesh(int row, int courseUp, double len)
        {
            double cwebH = BlockW - 2 * FaceShellT;

            // The core spans FaceShellT to len - WebT - earL. RunningLeft gets a rounded core;
            // other structures get the outline that is square at its left edge, x = FaceShellT.
            double coreW = len - FaceShellT - WebT - earL;

            Solid box = null;

            using (Region hole = _valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.RunningLeft ? Region.CreateRoundedRectangle(coreW, cwebH, cornerR) : CreateLeftHalfCoreGroutSafe(coreW, cwebH, cornerR))
            {
                hole.Translate(FaceShellT, FaceShellT, 0);

                // Only Selectable is set here; no line type or colour is assigned, unlike the
                // right-hand version.
                box = hole.ExtrudeAsSolid(BlockH + JointH, deviation);
                box.Selectable = false;
            }

            return box;
        }

        /// <summary>
        /// Left corner block has open end to the right (+X).
        /// </summary>
        private Solid CreateLeftCornerHalfGroutMesh(double len)
        {
            double cwebH = BlockW - 2 * FaceShellT;
            // This has the same span and rounded outline as the RunningLeft case of
            // CreateOpenEndLeftHalfGroutMesh, but is extruded BlockH only, with no joint height.
            double coreW = len - FaceShellT - WebT - earL;
            Solid box = null;

            using (Region hole = Region.CreateRoundedRectangle(coreW, cwebH, cornerR))
            {
                hole.Translate(FaceShellT, FaceShellT, 0);

                box = hole.ExtrudeAsSolid(BlockH, deviation);
                box.Selectable = false;
            }

            return box;
        }
        #region Right corners 

        /// <summary>
        /// Right corner block has open end to the left (-X).
        /// </summary>
        private Solid CreateOpenEndGroutMeshForRightCornerBlock()
        {
            double cwebH = BlockW - 2 * FaceShellT;

            // A rounded core 2*cornerR + earL wide placed at x = -2*cornerR spans -2*cornerR to
            // earL. Clipping it to an earL-wide rectangle at x = 0 keeps a piece that is square on
            // the left and rounded on its right corners. With cornerR 0.25 and earL 1.5, the hole
            // spans -0.5–1.5 and the result spans 0–1.5.
            double coreWL = 2 * cornerR + earL;
            double xL = earL - coreWL;

            Solid box = null;
            Region[] intersections = null;

            using (Region hole = Region.CreateRoundedRectangle(coreWL, cwebH, cornerR))
            {
                hole.Translate(xL, FaceShellT, 0);


                using (Region testHole = Region.CreateRectangle(earL, cwebH))
                {
                    testHole.Translate(0, FaceShellT, 0);
                    // Intersection may return no region or several. A null or empty result makes
                    // the method return null, and the using block still disposes the hole.
                    intersections = Region.Intersection(hole, testHole);

                    if (intersections == null || intersections.Length == 0 || intersections[0] == null)
                    {
                        return null;
                    }
                }

                // Only the first intersection piece is extruded and then disposed; any further
                // pieces are disposed without being used.
                using (Region lefthole = intersections[0])
                    box = lefthole.ExtrudeAsSolid(BlockH, deviation);

                for (int i = 1; i < intersections.Length; i++)
                    intersections[i]?.Dispose();

                // A failed extrusion yields null rather than a solid with grout properties.
                if (box == null)
                    return null;

                box.Selectable = false;
                box.LineTypeName = "grout";
                box.Color = System.Drawing.Color.DarkGray;

            }
            return box;
        }


        /// <summary>
        /// Left corner block has open end to the right (+X).
        /// </summary>
        private Solid CreateOpenEndGroutMeshForLeftCornerBlock()
        {
            double cwebH = BlockW - 2 * FaceShellT;

            double coreWL = 2 * cornerR + earL;

            Solid box = null;
            Region[] intersections = null;

            using (Region hole = Region.CreateRoundedRectangle(coreWL, cwebH, cornerR))
            {
                // Both the hole and the clipping rectangle start at HalfBlockL - earL. The hole
                // reaches HalfBlockL + 2*cornerR, but the clipping rectangle stops at HalfBlockL,
                // so the piece keeps the rounded left corners and has a square right edge at
                // HalfBlockL. This mirrors the right-corner piece. With HalfBlockL 8 and earL 1.5,
                // it spans 6.5–8.
                double hBlockL = HalfBlockL - earL;
                double FS = FaceShellT;
                hole.Translate(hBlockL, FS, 0);

                using (Region testHole = Region.CreateRectangle(earL, cwebH))
                {
                    testHole.Translate(hBlockL, FS, 0);
                    intersections = Region.Intersection(hole, testHole);

                    if (intersections == null || intersections.Length == 0 || intersections[0] == null)
                    {
                        return null;
                    }


                }


                using (Region lefthole = intersections[0])
                    box = lefthole.ExtrudeAsSolid(BlockH, deviation);

                for (int i = 1; i < intersections.Length; i++)
                    intersections[i]?.Dispose();

                if (box == null)
                    return null;

                box.Selectable = false;
                box.LineTypeName = "grout";
                box.Color = System.Drawing.Color.DarkGray;

            }
            return box;

        }


        #endregion
        /// <summary>
        /// Center Body of BlockStructure for Left Bond Stack.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="row"></param>
        /// <param name="courseUp"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private Solid CreateStructureBlockHalfGroutMesh(double left, int row, int courseUp, double len)
        {
            double bch = HalfBlockL;
            double cwebH = BlockW - 2 * WebT;

            // The core width is HalfBlockL - WebT for every structure, and its height is inset by
            // WebT rather than FaceShellT.
            double e = _valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.RunningRight ? bch - (WebT * 1) : bch - (WebT * 1);      // width available for cores

            Solid box = null;
            using (Region hole = Region.CreateRoundedRectangle(e, cwebH, cornerR))
            {
                // For RunningLeft with a negative left, the core shifts to WebT–HalfBlockL,
                // matching the first hole of CreateStructureRightHalfBlockForLeftBond; otherwise
                // it spans 0 to HalfBlockL - WebT. With HalfBlockL 8 and WebT 1, that gives 1–8 or
                // 0–7.
                hole.Translate(_valuesTo3D.SelectedMasonryStructure.Value == (int)MasonryStructure.RunningLeft && left < 0 ? WebT : 0, WebT, 0);

                box = hole.ExtrudeAsSolid(BlockH + JointH, deviation);
                box.Selectable = false;
            }
            return box;

        }

        /// <summary>
        /// Create a head joint for structure blocks and brick wall 
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="height"></param>
        /// <param name="depth"></param>
        /// <param name="width"></param>
        /// <returns>Head joint for Structure</returns>
        private Solid CreateStretcherHeadJoint(double x, double y, double z, double height, double depth, double width)
        {
            // CreateBox takes width, depth and height, in an order that differs from this method's
            // parameter list; the box is then moved by (x, y, z).
            Solid b = Solid.CreateBox(width, depth, height);
            b.Translate(x, y, z);
            b.Selectable = false;

            return b;

        }

    }
}
