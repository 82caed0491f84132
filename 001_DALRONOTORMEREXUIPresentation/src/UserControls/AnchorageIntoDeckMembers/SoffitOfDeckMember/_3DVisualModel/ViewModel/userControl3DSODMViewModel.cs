/*
 * Declares an empty internal class, visible only inside its own assembly.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.Models;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.ViewModel;

internal class userControl3DSODMViewModel
{
}
