/*
 * Builds a solid slightly smaller than the wall and a wider slab, positions both according to the
 * structure value, and subtracts the slab from the box to get the remaining regions.
 */
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using DALRONO.TORMEREX.BusinessLogic.Models;
using devDept.Eyeshot.Control;
/// <summary>
/// Holds all drawing from the joint
/// </summary>


namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.Utility;
public class JointDrawing
{
	public void AddJoints(devDept.Eyeshot.Control.Design design, double wallLength, double wallHeight, double jointSize, double unitFill, MasonryStructure structure)
	{
		// With wallLength 100 and unitFill 20, the box measures 99.99 by 19.99 and its height is
		// reduced by 0.005.
		double delta = .005;

		Solid box = Solid.CreateBox(wallLength - delta * 2, unitFill - delta * 2, wallHeight - delta);

		// The slab is twice the wall's length and height so it spans the whole box.
		Solid mortarBoxReduced = Solid.CreateBox(2 * wallLength, 6.5 + delta * 2, 2 * wallHeight);

		switch (structure.Value)
		{
			// Case 1 centres the box on the origin; any value other than 1, 2 or 3 leaves both
			// solids unmoved.
			case 1:
				box.Translate(0.5 * -box.BoxSize.X, 0.5 * -box.BoxSize.Y, 0.5 * -box.BoxSize.Z);
				mortarBoxReduced.Translate(0.5 * -mortarBoxReduced.BoxSize.X, 0.5 * -mortarBoxReduced.BoxSize.Y, -delta);

				break;
			case 2:
				// Case 2 places the box on the positive X side with the slab offset by 0.75 +
				// delta, and case 3 mirrors this onto negative X.
				box.Translate(delta, 0.5 * -box.BoxSize.Y, -delta);
				mortarBoxReduced.Translate(0.75 + delta, 0.5 * -mortarBoxReduced.BoxSize.Y, -delta);

				break;
			case 3:
				box.Translate(-box.BoxSize.X - delta, 0.5 * -box.BoxSize.Y, -delta);
				mortarBoxReduced.Translate(-mortarBoxReduced.BoxSize.X - 0.75 - delta, 0.5 * -mortarBoxReduced.BoxSize.Y, -delta);

				break;
		}

		List<Solid> regions = Solid.Difference(box, mortarBoxReduced, 0).ToList();
	}
}
