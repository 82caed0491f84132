/*
 * Declares the component fields of a DevExpress XtraReport subclass. The fields cover margin,
 * header, footer and detail bands, several nested detail reports with their own detail bands, many
 * sub-bands, panels, tables, labels, lines and picture boxes, two object data sources, and a large
 * set of formatting rules. No member here runs code or gives a field a value, so every field is
 * null until something assigns it. Because the class is declared partial, these fields belong to
 * the single compiled type and any of its members can reach them. Layout and conditional display
 * come from band and control properties and from the rules each control lists, not from the order
 * of these declarations.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using System.Xml.Serialization;
using System.ComponentModel.Design;
using DevExpress.Charts.Native;
using DALRONO.TORMEREX.BusinessLogic;
using System.Security.Cryptography.X509Certificates;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.Reports.Deck
{
    public partial class SoffitOfDeckMemberXtraReport : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Container typed as System.ComponentModel.IContainer, the usual holder for components
        /// owned by another component. It has no initializer, so it stays null until assigned, and
        /// any code that touches it has to allow for null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Main detail band. DevExpress repeats it once for each record of the report's data
        /// source, so every control placed in it repeats with the data. Controls meant to print
        /// only once belong in a header or footer band instead.
        /// </summary>
        private DetailBand Detail;
        /// <summary>
        /// The top and bottom margin bands are tied to the report's top and bottom margins.
        /// Resizing either band changes the printable area of every page, not only the band itself.
        /// </summary>
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        /// <summary>
        /// Object data source that supplies records from a .NET type or instance to whatever report
        /// or band names it as its DataSource. A second source is declared further down. Which band
        /// reads from which source is set by DataSource and DataMember properties, not by the field
        /// names.
        /// </summary>
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        /// <summary>
        /// First of many FormattingRule fields. A DevExpress formatting rule pairs a condition
        /// expression with a formatting, such as visibility or font. It affects only the controls
        /// or bands whose FormattingRules collection lists it, and only while its condition is true
        /// for the current data. Declaring a rule here changes no output by itself.
        /// </summary>
        private FormattingRule SubHeadingFormattingRule;
        private FormattingRule LabelsBoldFormattingRule;
        private FormattingRule SubLabelsBoldFormattingRule;
        /// <summary>
        /// The page header and footer bands print on every page by default, unlike the report
        /// header, which prints once at the start.
        /// </summary>
        private PageHeaderBand PageHeader;
        private PageFooterBand PageFooter;
        /// <summary>
        /// Labels are declared with the fully qualified DevExpress.XtraReports.UI.XRLabel name.
        /// That name binds to the DevExpress type no matter what other namespaces are imported at
        /// the top of the file.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel xrLabel98;
        /// <summary>
        /// Page info control. Its PageInfo setting chooses what it prints, such as the page number
        /// or page count, and DevExpress fills that value in when it builds the document, page by
        /// page.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo3;
        /// <summary>
        /// Cross-band box: a rectangle anchored in a start band and an end band, so it stretches
        /// over every band printed between them. Moving or removing either anchor band changes or
        /// drops the box.
        /// </summary>
        private XRCrossBandBox xrCrossBandBox1;
        private FormattingRule CalcImageFontRule;
        private FormattingRule TitleEFormat;
        private FormattingRule TitleFormat;
        /// <summary>
        /// Line control. Direction and width are its own properties, while the length drawn follows
        /// the control's bounds. Resizing the control therefore lengthens or shortens the line.
        /// </summary>
        private XRLine xrLine27;
        /// <summary>
        /// Picture box. The image, and how it fits into the control's bounds, come from the box's
        /// own properties. Swapping the image does not resize the box unless its sizing mode is set
        /// to do so.
        /// </summary>
        private XRPictureBox xrPictureBox12;
        private XRLine xrLine28;
        private DevExpress.XtraReports.UI.XRLabel xrLabel94;
        /// <summary>
        /// What each visibility rule tests is its Condition string, not its name. Read the
        /// condition before relying on a name such as ShowonlyforCIP or DontshowIfCIP. Nothing ties
        /// two rules with opposite-sounding names together.
        /// </summary>
        private FormattingRule ShowonlyforCIP;
        private FormattingRule ShowonlyforAdhesive;
        private FormattingRule DontshowIfCIP;
        private FormattingRule ReinforcementSupplemental;
        private FormattingRule ReinforcementEdge;
        /// <summary>
        /// Nested detail report. It walks the rows of its own data member and prints Detail1 once
        /// per row, independently of the main Detail band. When that member yields no rows, Detail1
        /// prints no row output.
        /// </summary>
        private DetailReportBand DetailReport;
        private DetailBand Detail1;
        private FormattingRule ShowonlyforMechanical;
        private FormattingRule ShowwhenCrackedState;
        private FormattingRule ShowwhenUnCrackedState;
        private FormattingRule ShowforCastinPlaceBolt;
        private FormattingRule DisplaywhenTension_NgraterthanZero;
        private FormattingRule DisplaywhenForcesVgraterthanZero;
        private FormattingRule ShowwhenL_SustainedgraterthanZero;
        private FormattingRule ShowwhenBP_STANDOFFisnotNone;
        private FormattingRule showifSeismicTensionequalsCaseA;
        private FormattingRule ShowwhenP_TYPEisnotNone;
        private FormattingRule ShowifA_GROUPINGisFalse;
        private FormattingRule DuctilityCheckSatisfied;
        private FormattingRule DuctilityCheckNotSatisfied;
        /// <summary>
        /// Rules named after equations or sections carry no logic of their own in this code. Their
        /// effect is fixed by their condition and formatting and by which controls list them.
        /// </summary>
        private FormattingRule ConcreteBreakoutStrengthEq3;
        private FormattingRule ShowHefAlternate;
        private FormattingRule ShowHef;
        private FormattingRule ShowifL_SeismicNisnotNone;
        private FormattingRule ShowifL_SeismicVisnotNone;
        private FormattingRule ShowifL_SeismicVisNone;
        private FormattingRule ShowwhenStandoffTypeisGroutpad;
        private DevExpress.XtraReports.UI.XRLabel xrLabel345;
        private XRLine xrLine1;
        private FormattingRule ShearPrayoutEq5;
        private FormattingRule ShearPrayoutSection1;
        private FormattingRule ShearPrayoutSection2;
        /// <summary>
        /// Three more nested detail reports, each followed by a DetailBand field. Sibling detail
        /// reports print in the order of their Level property, not in declaration order. Reordering
        /// these lines therefore leaves the printed sequence unchanged.
        /// </summary>
        private DetailReportBand DetailReport1;
        private DetailBand Detail2;
        private DetailReportBand DetailReport2;
        private DetailBand Detail3;
        private DetailReportBand DetailReport3;
        private DetailBand Detail4;
        /// <summary>
        /// Sub-band: it prints directly after its parent band and can be hidden or shown on its own
        /// through Visible or a formatting rule. This lets a section drop out without leaving an
        /// empty parent behind. The number in a SubBand name does not give its print order; its
        /// position in the parent's SubBands collection does.
        /// </summary>
        private SubBand SubBand28;
        private DevExpress.XtraReports.UI.XRLabel xrLabel424;
        private XRLine xrLine97;
        private DevExpress.XtraReports.UI.XRLabel xrLabel416;
        private SubBand SubBand9;
        private XRLine xrLine99;
        private XRLine xrLine98;
        private DevExpress.XtraReports.UI.XRLabel xrLabel444;
        private SubBand SubBand26;
        private DevExpress.XtraReports.UI.XRLabel xrLabel446;
        private DevExpress.XtraReports.UI.XRLabel xrLabel449;
        private SubBand SubBand29;
        private XRLine xrLine101;
        private XRLine xrLine100;
        private DevExpress.XtraReports.UI.XRLabel xrLabel460;
        private DevExpress.XtraReports.UI.XRLabel xrLabel467;
        private DevExpress.XtraReports.UI.XRLabel xrLabel488;
        private DevExpress.XtraReports.UI.XRLabel xrLabel489;
        private DevExpress.XtraReports.UI.XRLabel xrLabel490;
        private DevExpress.XtraReports.UI.XRLabel xrLabel445;
        private SubBand SubBand30;
        private DevExpress.XtraReports.UI.XRLabel xrLabel457;
        private DevExpress.XtraReports.UI.XRLabel xrLabel455;
        private DevExpress.XtraReports.UI.XRLabel xrLabel499;
        private DevExpress.XtraReports.UI.XRLabel xrLabel501;
        private DevExpress.XtraReports.UI.XRLabel xrLabel505;
        private DevExpress.XtraReports.UI.XRLabel xrLabel504;
        private DevExpress.XtraReports.UI.XRLabel xrLabel503;
        private DevExpress.XtraReports.UI.XRLabel xrLabel502;
        private DevExpress.XtraReports.UI.XRLabel xrLabel511;
        private DevExpress.XtraReports.UI.XRLabel xrLabel512;
        private DevExpress.XtraReports.UI.XRLabel xrLabel513;
        private DevExpress.XtraReports.UI.XRLabel xrLabel459;
        private XRLine xrLine102;
        private XRLine xrLine103;
        private DevExpress.XtraReports.UI.XRLabel xrLabel498;
        private SubBand SubBand41;
        private DevExpress.XtraReports.UI.XRLabel xrLabel471;
        private XRLine xrLine106;
        private XRLine xrLine107;
        private XRPictureBox xrPictureBox23;
        private SubBand SubBand42;
        /// <summary>
        /// SubBand42 and SubBand422 are two distinct fields despite the similar names. Check which
        /// one a change targets before editing either.
        /// </summary>
        private SubBand SubBand422;
        private DevExpress.XtraReports.UI.XRLabel xrLabel478;
        private XRLine xrLine108;
        private XRLine xrLine109;
        private DevExpress.XtraReports.UI.XRLabel xrLabel472;
        private DevExpress.XtraReports.UI.XRLabel xrLabel473;
        private DevExpress.XtraReports.UI.XRLabel xrLabel474;
        private DevExpress.XtraReports.UI.XRLabel xrLabel475;
        private DevExpress.XtraReports.UI.XRLabel xrLabel476;
        private XRLine xrLine104;
        private DevExpress.XtraReports.UI.XRLabel xrLabel551;
        private DevExpress.XtraReports.UI.XRLabel xrLabel552;
        private XRLine xrLine105;
        private DevExpress.XtraReports.UI.XRLabel xrLabel758;
        private DevExpress.XtraReports.UI.XRLabel xrLabel456;
        private DevExpress.XtraReports.UI.XRLabel xrLabel414;
        private DevExpress.XtraReports.UI.XRLabel xrLabel413;
        private DevExpress.XtraReports.UI.XRLabel xrLabel398;
        private SubBand SubBand43;
        private DevExpress.XtraReports.UI.XRLabel xrLabel768;
        private DevExpress.XtraReports.UI.XRLabel xrLabel767;
        private DevExpress.XtraReports.UI.XRLabel xrLabel766;
        private DevExpress.XtraReports.UI.XRLabel xrLabel765;
        private DevExpress.XtraReports.UI.XRLabel xrLabel764;
        private SubBand SubBand45;
        private DevExpress.XtraReports.UI.XRLabel xrLabel774;
        private DevExpress.XtraReports.UI.XRLabel xrLabel773;
        private DevExpress.XtraReports.UI.XRLabel xrLabel772;
        private DevExpress.XtraReports.UI.XRLabel xrLabel771;
        private DevExpress.XtraReports.UI.XRLabel xrLabel770;
        private SubBand SubBand72;
        private SubBand SubBand722;
        private DevExpress.XtraReports.UI.XRLabel xrLabel798;
        private DevExpress.XtraReports.UI.XRLabel xrLabel797;
        private DevExpress.XtraReports.UI.XRLabel xrLabel796;
        private DevExpress.XtraReports.UI.XRLabel xrLabel795;
        private DevExpress.XtraReports.UI.XRLabel xrLabel794;
        private XRLine xrLine148;
        private XRLine xrLine147;
        private DevExpress.XtraReports.UI.XRLabel xrLabel553;
        private DevExpress.XtraReports.UI.XRLabel xrLabel793;
        private DevExpress.XtraReports.UI.XRLabel xrLabel792;
        private DevExpress.XtraReports.UI.XRLabel xrLabel557;
        private DevExpress.XtraReports.UI.XRLabel xrLabel556;
        private DevExpress.XtraReports.UI.XRLabel xrLabel555;
        private DevExpress.XtraReports.UI.XRLabel xrLabel554;
        private SubBand SubBand44;
        /// <summary>
        /// Report header band: it prints once, before the first detail row, so content placed here
        /// appears only at the start of the document.
        /// </summary>
        private ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel352;
        private DevExpress.XtraReports.UI.XRLabel xrLabel662;
        private XRLine xrLine75;
        private DevExpress.XtraReports.UI.XRLabel xrLabel663;
        private DevExpress.XtraReports.UI.XRLabel xrLabel672;
        private XRLine xrLine76;
        private DevExpress.XtraReports.UI.XRLabel xrLabel673;
        private DevExpress.XtraReports.UI.XRLabel xrLabel817;
        /// <summary>
        /// Table declared with one row field and five cell fields. In an XRTable, the cells in a
        /// row share the row's width in proportion to their Weight. Widening one cell narrows its
        /// neighbours rather than widening the table.
        /// </summary>
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell5;
        private XRLine xrLine77;
        /// <summary>
        /// Sub-bands, panels and labels are interleaved in declaration order. That order says
        /// nothing about which parent band a control sits in; the parent's Controls or SubBands
        /// collection decides it.
        /// </summary>
        private SubBand SubBand3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private XRLine xrLine4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private XRLine xrLine7;
        private SubBand SubBand1;
        private SubBand SubBand49;
        private DevExpress.XtraReports.UI.XRLabel xrLabel30;
        private XRPictureBox xrPictureBox6;
        private XRLine xrLine10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel20;
        private SubBand SubBand4;
        private XRPictureBox xrPictureBox7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel53;
        private XRLine xrLine11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel51;
        private SubBand SubBand5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel56;
        private SubBand SubBand6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel57;
        private SubBand SubBand7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel58;
        private SubBand SubBand8;
        private SubBand SubBand10;
        /// <summary>
        /// Picture boxes among the sub-bands print only when their containing band or sub-band
        /// prints. A rule that hides the parent hides the image as well.
        /// </summary>
        private XRPictureBox xrPictureBox1;
        private SubBand SubBand59;
        private XRPictureBox xrPictureBox14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel155;
        private DevExpress.XtraReports.UI.XRLabel xrLabel156;
        private SubBand SubBand61;
        private DevExpress.XtraReports.UI.XRLabel xrLabel365;
        private XRLine xrLine83;
        private XRLine xrLine94;
        private SubBand SubBand27;
        private DevExpress.XtraReports.UI.XRLabel xrLabel378;
        private XRLine xrLine84;
        private DevExpress.XtraReports.UI.XRLabel xrLabel377;
        private XRLine xrLine85;
        private DevExpress.XtraReports.UI.XRLabel xrLabel385;
        private DevExpress.XtraReports.UI.XRLabel xrLabel384;
        private DevExpress.XtraReports.UI.XRLabel xrLabel383;
        private DevExpress.XtraReports.UI.XRLabel xrLabel382;
        private DevExpress.XtraReports.UI.XRLabel xrLabel381;
        private DevExpress.XtraReports.UI.XRLabel xrLabel380;
        private SubBand SubBand32;
        /// <summary>
        /// More rules follow. A control may list several rules at once, and every rule whose
        /// condition holds applies to it. When two such rules set the same property, the outcome
        /// depends on their order in that control's collection.
        /// </summary>
        private FormattingRule DisplayTensionPulloutStrength;
        private FormattingRule ShowShearBreakoutCa1P;
        private FormattingRule ShowShearBreakoutCa1;
        private FormattingRule ShowwhenBP_STANDOFFisNone;
        /// <summary>
        /// The only public field in this class, so code outside the report can read it or assign a
        /// different rule object. Controls keep the rule instance already in their FormattingRules
        /// collection. Assigning a new object to this field does not change what those controls
        /// use; editing the existing object's condition or formatting does.
        /// </summary>
        public FormattingRule ConcreteBreakoutCaminRule;
        private FormattingRule ShowifA_GROUPINGisTrue;
        private XRLine xrLine79;
        private XRLine xrLine78;
        private FormattingRule TestSingeGroupRule;
        private DevExpress.XtraReports.UI.XRLabel xrLabel353;
        private FormattingRule FooterNoteRule;
        private FormattingRule DontShowifnonseismicforDeck;
        private SubBand SubBand34;
        private DevExpress.XtraReports.UI.XRLabel xrLabel495;
        private DevExpress.XtraReports.UI.XRLabel xrLabel494;
        private DevExpress.XtraReports.UI.XRLabel xrLabel493;
        private DevExpress.XtraReports.UI.XRLabel xrLabel492;
        private DevExpress.XtraReports.UI.XRLabel xrLabel491;
        /// <summary>
        /// Panel: a container whose child controls move, print and hide with it. A rule that hides
        /// the panel hides everything inside it, whatever rules the children carry.
        /// </summary>
        private XRPanel xrPanel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        /// <summary>
        /// Some fields named xrLabelN are typed CustomLabel rather than XRLabel, so the name does
        /// not reveal the type. Check each declaration before changing its type or assigning one
        /// field to another.
        /// </summary>
        private CustomLabel xrLabel37;
        private DevExpress.XtraReports.UI.XRLabel xrLabel38;
        private DevExpress.XtraReports.UI.XRLabel xrLabel39;
        private CustomLabel xrLabel45;
        private DevExpress.XtraReports.UI.XRLabel xrLabel48;
        private DevExpress.XtraReports.UI.XRLabel xrLabel49;
        private DevExpress.XtraReports.UI.XRLabel xrLabel50;
        private DevExpress.XtraReports.UI.XRLabel xrLabel41;
        private DevExpress.XtraReports.UI.XRLabel xrLabel739;
        private XRPanel xrPanel17;
        private DevExpress.XtraReports.UI.XRLabel xrLabel101;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private CustomLabel xrLabel103;
        private CustomLabel xrLabel110;
        private DevExpress.XtraReports.UI.XRLabel xrLabel119;
        private DevExpress.XtraReports.UI.XRLabel xrLabel120;
        private DevExpress.XtraReports.UI.XRLabel xrLabel121;
        private DevExpress.XtraReports.UI.XRLabel xrLabel118;
        private DevExpress.XtraReports.UI.XRLabel xrLabel42;
        private XRPanel xrPanel22;
        private DevExpress.XtraReports.UI.XRLabel xrLabel167;
        private DevExpress.XtraReports.UI.XRLabel xrLabel168;
        private DevExpress.XtraReports.UI.XRLabel xrLabel169;
        private CustomLabel xrLabel173;
        private DevExpress.XtraReports.UI.XRLabel xrLabel181;
        private DevExpress.XtraReports.UI.XRLabel xrLabel182;
        private DevExpress.XtraReports.UI.XRLabel xrLabel184;
        private DevExpress.XtraReports.UI.XRLabel xrLabel143;
        private DevExpress.XtraReports.UI.XRLabel xrLabel144;
        private DevExpress.XtraReports.UI.XRLabel xrLabel145;
        /// <summary>
        /// A text-style rule placed among the panels. Like every rule here, it only matters for the
        /// controls that list it, so renaming the field leaves its condition and effect untouched.
        /// </summary>
        private FormattingRule ValidDesignTextStyle;
        private XRPanel xrPanel4;
        private CustomLabel xrLabel344;
        private XRLine xrLine36;
        private CustomLabel xrLabel158;
        private DevExpress.XtraReports.UI.XRLabel xrLabel159;
        private DevExpress.XtraReports.UI.XRLabel xrLabel160;
        private XRLine xrLine37;
        private CustomLabel xrLabel161;
        private DevExpress.XtraReports.UI.XRLabel xrLabel162;
        private XRPanel xrPanel1;
        private CustomLabel xrLabel339;
        private XRLine xrLine90;
        private DevExpress.XtraReports.UI.XRLabel xrLabel54;
        private CustomLabel xrLabel59;
        private DevExpress.XtraReports.UI.XRLabel xrLabel402;
        private XRPanel xrPanel2;
        private XRLine xrLine26;
        private CustomLabel xrLabel96;
        private DevExpress.XtraReports.UI.XRLabel xrLabel97;
        private XRLine xrLine25;
        private DevExpress.XtraReports.UI.XRLabel xrLabel95;
        private XRLine xrLine24;
        private CustomLabel xrLabel90;
        private DevExpress.XtraReports.UI.XRLabel xrLabel91;
        private DevExpress.XtraReports.UI.XRLabel xrLabel92;
        private DevExpress.XtraReports.UI.XRLabel xrLabel89;
        private CustomLabel xrLabel87;
        private XRLine xrLine23;
        private DevExpress.XtraReports.UI.XRLabel xrLabel88;
        private XRLine xrLine22;
        private CustomLabel xrLabel85;
        private DevExpress.XtraReports.UI.XRLabel xrLabel86;
        private XRLine xrLine21;
        private CustomLabel xrLabel83;
        private DevExpress.XtraReports.UI.XRLabel xrLabel84;
        /// <summary>
        /// Panels such as xrPanel31 hold many lines and labels. Moving the panel shifts all of them
        /// together, and each child's position is relative to the panel, not to the band.
        /// </summary>
        private XRPanel xrPanel31;
        private XRLine xrLine20;
        private CustomLabel xrLabel80;
        private DevExpress.XtraReports.UI.XRLabel xrLabel81;
        private DevExpress.XtraReports.UI.XRLabel xrLabel82;
        private XRLine xrLine19;
        private CustomLabel xrLabel77;
        private DevExpress.XtraReports.UI.XRLabel xrLabel78;
        private DevExpress.XtraReports.UI.XRLabel xrLabel79;
        private XRLine xrLine17;
        private DevExpress.XtraReports.UI.XRLabel xrLabel73;
        private CustomLabel xrLabel74;
        private XRLine xrLine16;
        private DevExpress.XtraReports.UI.XRLabel xrLabel71;
        private CustomLabel xrLabel72;
        private CustomLabel xrLabel67;
        private XRLine xrLine14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel69;
        private CustomLabel xrLabel64;
        private XRLine xrLine13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel65;
        private DevExpress.XtraReports.UI.XRLabel xrLabel66;
        private DevExpress.XtraReports.UI.XRLabel xrLabel63;
        private DevExpress.XtraReports.UI.XRLabel xrLabel61;
        private CustomLabel xrLabel62;
        private XRLine xrLine12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel76;
        private CustomLabel xrLabel75;
        private XRLine xrLine18;
        private DevExpress.XtraReports.UI.XRLabel xrLabel93;
        private XRPanel xrPanel32;
        private DevExpress.XtraReports.UI.XRLabel xrLabel40;
        private CustomLabel xrLabel32;
        private DevExpress.XtraReports.UI.XRLabel xrLabel33;
        private XRLine xrLine6;
        private CustomLabel xrLabel35;
        private XRLine xrLine9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel34;
        private DevExpress.XtraReports.UI.XRLabel xrLabel452;
        private DevExpress.XtraReports.UI.XRLabel xrLabel453;
        private DevExpress.XtraReports.UI.XRLabel xrLabel279;
        private DevExpress.XtraReports.UI.XRLabel xrLabel769;
        /// <summary>
        /// A rule declared between labels. Its name is not evidence of what it hides; only its
        /// condition and formatting, and the controls that list it, determine that.
        /// </summary>
        private FormattingRule TempRuleHideforDeckReport;
        private DevExpress.XtraReports.UI.XRLabel xrLabel454;
        private DevExpress.XtraReports.UI.XRLabel xrLabel866;
        private FormattingRule ShowHiltiFooterNote;
        private DevExpress.XtraReports.UI.XRLabel xrLabel486;
        private DevExpress.XtraReports.UI.XRLabel xrLabel485;
        private CustomLabel xrLabel484;
        private DevExpress.XtraReports.UI.XRLabel xrLabel483;
        private CustomLabel xrLabel100;
        private XRPictureBox xrPictureBox33;
        private DevExpress.XtraReports.UI.XRLabel xrLabel433;
        private DevExpress.XtraReports.UI.XRLabel xrLabel434;
        private DevExpress.XtraReports.UI.XRLabel xrLabel435;
        private DevExpress.XtraReports.UI.XRLabel xrLabel436;
        private DevExpress.XtraReports.UI.XRLabel xrLabel437;
        private DevExpress.XtraReports.UI.XRLabel xrLabel438;
        private DevExpress.XtraReports.UI.XRLabel xrLabel439;
        private DevExpress.XtraReports.UI.XRLabel xrLabel440;
        private DevExpress.XtraReports.UI.XRLabel xrLabel441;
        private DevExpress.XtraReports.UI.XRLabel xrLabel442;
        private DevExpress.XtraReports.UI.XRLabel xrLabel443;
        private DevExpress.XtraReports.UI.XRLabel xrLabel738;
        private DevExpress.XtraReports.UI.XRLabel xrLabel664;
        /// <summary>
        /// Second object data source. The report, a nested detail report or a single control can
        /// each name a different source. Check which DataSource property points here before
        /// changing its data type or member.
        /// </summary>
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel340;
        private DevExpress.XtraReports.UI.XRLabel xrLabel29;
        private XRLine xrLine5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel322;
        private DevExpress.XtraReports.UI.XRLabel xrLabel323;
        private DevExpress.XtraReports.UI.XRLabel xrLabel324;
        private DevExpress.XtraReports.UI.XRLabel xrLabel325;
        private DevExpress.XtraReports.UI.XRLabel xrLabel326;
        private XRPictureBox xrPictureBox3;
        private CustomLabel xrLabel327;
        private DevExpress.XtraReports.UI.XRLabel xrLabel328;
        private CustomLabel xrLabel329;
        /// <summary>
        /// Rules that read as a valid/invalid pair are independent objects with separate
        /// conditions. A given value can satisfy both, one or neither, so check both conditions
        /// whenever either one is edited.
        /// </summary>
        private FormattingRule InteractionofTensionandShearRule;
        private FormattingRule FastenerDesignValid;
        private FormattingRule FastenerDesignInvalid;
        private DevExpress.XtraReports.UI.XRLabel xrLabel845;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel16;
        /// <summary>
        /// Summary rules come in sets per check, with "controls", "OK" and "NotOK" variants. Each
        /// is a separate rule, so changing the threshold or field in one does not carry over to its
        /// siblings.
        /// </summary>
        private FormattingRule SummaryTensionConcreteBreakoutControlsCheck;
        private FormattingRule SummaryTensionSteelStrengthControlsCheck;
        private FormattingRule SummaryTensionSteelDuctilityControlsCheck;
        private FormattingRule SummaryTensionPulloutControlsCheck;
        private FormattingRule SummaryShearSteelStrengthControlsCheck;
        private FormattingRule SummaryTensionConcreteBreakoutStatusNotOK;
        private DevExpress.XtraReports.UI.XRLabel xrLabel18;
        private FormattingRule SummaryTensionSteelStrengthStatusNotOK;
        private FormattingRule SummaryTensionSteelStrengthStatusOK;
        private FormattingRule SummaryTensionConcreteBreakoutStatusOK;
        private DevExpress.XtraReports.UI.XRLabel xrLabel21;
        private FormattingRule SummaryTensionSteelDuctilityStatusNotOK;
        private FormattingRule SummaryTensionSteelDuctilityStatusOK;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private FormattingRule SummaryTensionPulloutStatusNotOK;
        private FormattingRule SummaryTensionPulloutStatusOK;
        private DevExpress.XtraReports.UI.XRLabel xrLabel26;
        private FormattingRule SummaryShearSteelStrengthStatusNotOK;
        private FormattingRule SummaryShearSteelStrengthStatusOK;
        /// <summary>
        /// Three rules share the ShowDeckShearSteelStrengthVsa prefix. Any overlap between them
        /// comes only from their conditions, which must be compared directly to see which controls
        /// show together.
        /// </summary>
        private FormattingRule ShowDeckShearSteelStrengthVsa;
        private FormattingRule ShowDeckShearSteelStrengthVsaEq;
        private FormattingRule ShowDeckShearSteelStrengthVsaDeck;
        /// <summary>
        /// Numbered rules such as FormattingRule31811 and FormattingRule31814 carry no description
        /// in their names. Their conditions define when they apply.
        /// </summary>
        private FormattingRule FormattingRule31811;
        private FormattingRule FormattingRule31814;
        private DevExpress.XtraReports.UI.XRLabel xrLabel28;
        private DevExpress.XtraReports.UI.XRLabel xrLabel70;
        private DevExpress.XtraReports.UI.XRLabel xrLabel104;
        private DevExpress.XtraReports.UI.XRLabel xrLabel105;
        private CustomLabel xrLabel343;
        private DevExpress.XtraReports.UI.XRLabel xrLabel109;
        /// <summary>
        /// Cracked and uncracked rule variants for deck are separate from the earlier cracked and
        /// uncracked rules. Controls may list either set, so a change to one set leaves controls
        /// using the other set as they were.
        /// </summary>
        private FormattingRule ShowwhenUnCrackedStateForDeck;
        private FormattingRule ShowwhenCrackedStateForDeck;
        private FormattingRule HidewhenNonSeiemicforDeck;
        private SubBand SubBand11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel759;
        private DevExpress.XtraReports.UI.XRLabel xrLabel760;
        private DevExpress.XtraReports.UI.XRLabel xrLabel761;
        private DevExpress.XtraReports.UI.XRLabel xrLabel762;
        private DevExpress.XtraReports.UI.XRLabel xrLabel763;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel19;
        private FormattingRule DontShowWhenSeismicforDeck;
        /// <summary>
        /// Second table: rows 8 through 14 are declared in order, with one cell field after row 8
        /// and two after each later row. In an XRTable each row's cell count and weights set its
        /// own column split. Rows in one table therefore need not share column boundaries.
        /// </summary>
        private XRTable xrTable3;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell21;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        private XRTableRow xrTableRow10;
        private XRTableCell xrTableCell24;
        private XRTableCell xrTableCell25;
        private XRTableRow xrTableRow11;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell27;
        private XRTableRow xrTableRow12;
        private XRTableCell xrTableCell28;
        private XRTableCell xrTableCell29;
        private XRTableRow xrTableRow13;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell31;
        private XRTableRow xrTableRow14;
        private XRTableCell xrTableCell32;
        private XRTableCell xrTableCell33;
        /// <summary>
        /// A rule whose effect, like all the others, comes from its condition and formatting.
        /// Listing it on a control has no effect while its condition is false.
        /// </summary>
        private FormattingRule VisibleFalseFormattingRule;
        /// <summary>
        /// Fourth nested detail report, followed by its detail band. It has its own data member and
        /// prints its detail once per row of that member, separately from the other detail reports.
        /// </summary>
        private DetailReportBand DetailReport4;
        private DetailBand Detail5;
        private SubBand SubBand12;
        private XRPictureBox xrPictureBox41;
        private XRLine xrLine112;
        private XRLine xrLine111;
        private XRLine xrLine110;
        private DevExpress.XtraReports.UI.XRLabel xrLabel482;
        private DevExpress.XtraReports.UI.XRLabel xrLabel481;
        private CustomLabel xrLabel559;
        private CustomLabel xrLabel560;
        private CustomLabel xrLabel563;
        private CustomLabel xrLabel566;
        private CustomLabel xrLabel571;
        private CustomLabel xrLabel574;
        private DevExpress.XtraReports.UI.XRLabel xrLabel558;
        private DevExpress.XtraReports.UI.XRLabel xrLabel480;
        private DevExpress.XtraReports.UI.XRLabel xrLabel562;
        private DevExpress.XtraReports.UI.XRLabel xrLabel561;
        private DevExpress.XtraReports.UI.XRLabel xrLabel565;
        private DevExpress.XtraReports.UI.XRLabel xrLabel564;
        private DevExpress.XtraReports.UI.XRLabel xrLabel573;
        private DevExpress.XtraReports.UI.XRLabel xrLabel572;
        private DevExpress.XtraReports.UI.XRLabel xrLabel570;
        private DevExpress.XtraReports.UI.XRLabel xrLabel569;
        private DevExpress.XtraReports.UI.XRLabel xrLabel568;
        private DevExpress.XtraReports.UI.XRLabel xrLabel567;
        private DevExpress.XtraReports.UI.XRLabel xrLabel575;
        private DevExpress.XtraReports.UI.XRLabel xrLabel576;
        private DevExpress.XtraReports.UI.XRLabel xrLabel577;
        private DevExpress.XtraReports.UI.XRLabel xrLabel578;
        private DevExpress.XtraReports.UI.XRLabel xrLabel579;
        private SubBand SubBand13;
        private XRLine xrLine114;
        private XRLine xrLine113;
        private DevExpress.XtraReports.UI.XRLabel xrLabel588;
        private XRPanel xrPanel6;
        private XRPictureBox xrPictureBox2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel112;
        private DevExpress.XtraReports.UI.XRLabel xrLabel113;
        private XRPictureBox xrPictureBox4;
        private XRLine xrLine146;
        private XRLine xrLine88;
        private DevExpress.XtraReports.UI.XRLabel xrLabel366;
        private DevExpress.XtraReports.UI.XRLabel xrLabel116;
        /// <summary>
        /// Fifth nested detail report and its detail band. Its Level among siblings, not this
        /// position, places it in the printed output.
        /// </summary>
        private DetailReportBand DetailReport5;
        private DetailBand Detail6;
        private XRPictureBox xrPictureBox11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel419;
        private XRPictureBox xrPictureBox66;
        /// <summary>
        /// Two bullet rules declared side by side. Whether they can both hold for the same data
        /// depends only on their two conditions.
        /// </summary>
        private FormattingRule ShowWarningsandErrorsBullets;
        private FormattingRule ShowWarningsandRemarksBullets;
        private DevExpress.XtraReports.UI.XRLabel xrLabel170;
        private DevExpress.XtraReports.UI.XRLabel xrLabel153;
        private DevExpress.XtraReports.UI.XRLabel xrLabel148;
        private SubBand SubBand14;
        private XRPictureBox xrPictureBox71;
        private DevExpress.XtraReports.UI.XRLabel xrLabel903;
        private XRLine xrLine74;
        private DevExpress.XtraReports.UI.XRLabel xrLabel894;
        /// <summary>
        /// ShowforCSA and DontShowforCSA are separate rules. For every case to show exactly one
        /// alternative, their conditions have to cover each value between them, and nothing in this
        /// code enforces that.
        /// </summary>
        private FormattingRule DontShowforCSA;
        private FormattingRule ShowforCSA;
        private XRLine xrLine93;
        private DevExpress.XtraReports.UI.XRLabel xrLabel207;
        private DevExpress.XtraReports.UI.XRLabel xrLabel908;
        private XRPanel xrPanel3;
        private CustomLabel xrLabel318;
        private CustomLabel xrLabel341;
        private DevExpress.XtraReports.UI.XRLabel xrLabel405;
        private CustomLabel xrLabel123;
        private XRLine xrLine91;
        private DevExpress.XtraReports.UI.XRLabel xrLabel404;
        private DevExpress.XtraReports.UI.XRLabel xrLabel138;
        private XRLine xrLine31;
        private CustomLabel xrLabel133;
        private DevExpress.XtraReports.UI.XRLabel xrLabel134;
        private XRLine xrLine30;
        private DevExpress.XtraReports.UI.XRLabel xrLabel131;
        private DevExpress.XtraReports.UI.XRLabel xrLabel132;
        private XRLine xrLine29;
        private CustomLabel xrLabel129;
        private DevExpress.XtraReports.UI.XRLabel xrLabel130;
        private XRLine xrLine8;
        private CustomLabel xrLabel127;
        private DevExpress.XtraReports.UI.XRLabel xrLabel128;
        private XRPanel xrPanel18;
        private CustomLabel xrLabel146;
        private DevExpress.XtraReports.UI.XRLabel xrLabel149;
        private DevExpress.XtraReports.UI.XRLabel xrLabel150;
        private DevExpress.XtraReports.UI.XRLabel xrLabel151;
        private DevExpress.XtraReports.UI.XRLabel xrLabel152;
        private CustomLabel xrLabel139;
        private DevExpress.XtraReports.UI.XRLabel xrLabel140;
        private DevExpress.XtraReports.UI.XRLabel xrLabel141;
        private DevExpress.XtraReports.UI.XRLabel xrLabel142;
        private DevExpress.XtraReports.UI.XRLabel xrLabel44;
        private DevExpress.XtraReports.UI.XRLabel xrLabel46;
        private DevExpress.XtraReports.UI.XRLabel xrLabel122;
        private XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel403;
        private DevExpress.XtraReports.UI.XRLabel xrLabel267;
        private XRLine xrLine59;
        private DevExpress.XtraReports.UI.XRLabel xrLabel269;
        private DevExpress.XtraReports.UI.XRLabel xrLabel125;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private XRLine xrLine35;
        private XRLine xrLine34;
        private XRLine xrLine33;
        private DevExpress.XtraReports.UI.XRLabel xrLabel154;
        private DevExpress.XtraReports.UI.XRLabel xrLabel114;
        private DevExpress.XtraReports.UI.XRLabel xrLabel107;
        private SubBand SubBand31;
        private DevExpress.XtraReports.UI.XRLabel xrLabel389;
        private XRLine xrLine87;
        private DevExpress.XtraReports.UI.XRLabel xrLabel388;
        private XRLine xrLine86;
        private DevExpress.XtraReports.UI.XRLabel xrLabel396;
        private DevExpress.XtraReports.UI.XRLabel xrLabel395;
        private DevExpress.XtraReports.UI.XRLabel xrLabel394;
        private DevExpress.XtraReports.UI.XRLabel xrLabel393;
        private DevExpress.XtraReports.UI.XRLabel xrLabel392;
        private DevExpress.XtraReports.UI.XRLabel xrLabel391;
        private DevExpress.XtraReports.UI.XRLabel xrLabel400;
        private DevExpress.XtraReports.UI.XRLabel xrLabel399;
        private XRLine xrLine89;
        private DevExpress.XtraReports.UI.XRLabel xrLabel374;
        private DevExpress.XtraReports.UI.XRLabel xrLabel872;
        private DevExpress.XtraReports.UI.XRLabel xrLabel106;
        private XRLine xrLine161;
        private XRPanel xrPanel26;
        private XRLine xrLine38;
        private CustomLabel xrLabel163;
        private DevExpress.XtraReports.UI.XRLabel xrLabel164;
        private string _test;
        private SubBand SubBand15;
        private SubBand SubBand16;
        private CustomLabel xrLabel135;
        /// <summary>
        /// Named control style: controls use it by style name, so editing its properties restyles
        /// every control that refers to it. Each control's style priority settings decide whether
        /// its own values or the style's win.
        /// </summary>
        private XRControlStyle xrControlStyle1;
        private CustomLabel customLabel3;
        private CustomLabel customLabel2;
        private CustomLabel customLabel5;
        private CustomLabel customLabel4;
        private CustomLabel customLabel7;
        private CustomLabel customLabel6;
        private CustomLabel customLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel108;
        private DevExpress.XtraReports.UI.XRLabel xrLabel68;
        private DevExpress.XtraReports.UI.XRLabel xrLabel52;
        private CustomLabel customLabel12;
        private CustomLabel customLabel11;
        private CustomLabel customLabel18;
        private CustomLabel customLabel10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel390;
        private DevExpress.XtraReports.UI.XRLabel xrLabel387;
        private DevExpress.XtraReports.UI.XRLabel xrLabel386;
        private CustomLabel customLabel13;
        private CustomLabel customLabel15;
        private CustomLabel customLabel14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel99;
        private DevExpress.XtraReports.UI.XRLabel xrLabel479;
        private DevExpress.XtraReports.UI.XRLabel xrLabel432;
        private XRTableCell xrTableCell20;
        private DevExpress.XtraReports.UI.XRLabel xrLabel379;
        private DevExpress.XtraReports.UI.XRLabel xrLabel111;
        private DevExpress.XtraReports.UI.XRLabel xrLabel165;
        private DevExpress.XtraReports.UI.XRLabel xrLabel136;
        private DevExpress.XtraReports.UI.XRLabel xrLabel36;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        /// <summary>
        /// The two trilinear interaction rules are independent. A control listing one of them is
        /// unaffected by edits to the other.
        /// </summary>
        private FormattingRule IsTrilinearInteractionforACI_CSA;
        private FormattingRule IsTrilinearInteractionFalse;
        private DevExpress.XtraReports.UI.XRLabel xrLabel31;
        private DevExpress.XtraReports.UI.XRLabel xrLabel55;
        private DevExpress.XtraReports.UI.XRLabel xrLabel60;
        private DevExpress.XtraReports.UI.XRLabel xrLabel124;
        private DevExpress.XtraReports.UI.XRLabel xrLabel126;
        private DevExpress.XtraReports.UI.XRLabel xrLabel157;
        private XRPanel xrPanel30;
        private XRLine xrLine32;
        private DevExpress.XtraReports.UI.XRLabel xrLabel137;
        private DevExpress.XtraReports.UI.XRLabel xrLabel17;
        private DevExpress.XtraReports.UI.XRLabel xrLabel47;
        private DevExpress.XtraReports.UI.XRLabel xrLabel171;
        /// <summary>
        /// DCR interaction rules named for "greater than" and "less than or equal" describe a split
        /// at one threshold. Each rule holds its own comparison, so a value can fall into both, one
        /// or neither depending on what each condition compares.
        /// </summary>
        private FormattingRule DCRInteractionGreaterThanRule;
        private FormattingRule DCRInteractionLessThanorEqualRule;
        private DevExpress.XtraReports.UI.XRLabel xrLabel172;
        private XRPictureBox xrPictureBox57;
        private XRPictureBox xrPictureBox58;
        private DevExpress.XtraReports.UI.XRLabel xrLabel397;
        private DevExpress.XtraReports.UI.XRLabel xrLabel458;
        /// <summary>
        /// A rule tied to an interaction value of zero. Like the rest, it acts only on controls
        /// that list it.
        /// </summary>
        private FormattingRule IsInteractionZero;
        private DevExpress.XtraReports.UI.XRLabel xrLabel115;
        private DevExpress.XtraReports.UI.XRLabel xrLabel117;
        private DevExpress.XtraReports.UI.XRLabel xrLabel102;
        private DevExpress.XtraReports.UI.XRLabel xrLabel43;
        /// <summary>
        /// A second greater/less pair, for steel values. The same caution as the interaction pair
        /// applies: both comparisons must be checked together when either changes.
        /// </summary>
        private FormattingRule DCRNSteelModGreaterThanorEqualRule;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private FormattingRule DCRNSteelModLessThanRule;
        /// <summary>
        /// CSA variant rules (ShowOnlyforCSA14, ShowOnlyforCSA19 and, further down, ShowforCSA1419)
        /// are separate objects. A control shown for both variants may list the combined rule or
        /// both single ones, and the two setups behave differently when conditions change.
        /// </summary>
        private FormattingRule ShowOnlyforCSA14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private FormattingRule ShowOnlyforCSA19;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel xrLabel24;
        /// <summary>
        /// Another numbered rule and a seismic CSA rule. Their effect is set entirely by their own
        /// conditions and the controls that list them.
        /// </summary>
        private FormattingRule FormattingRule31819;
        private FormattingRule ShowifSeismicTensionequalsCaseACSA;
        private CustomLabel customLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel25;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private CustomLabel customLabel9;
        private XRLine xrLine3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel27;
        private DevExpress.XtraReports.UI.XRLabel xrLabel147;
        /// <summary>
        /// Last block of rules. Each of them changes output only through the controls or bands
        /// whose FormattingRules collections include it.
        /// </summary>
        private FormattingRule ShowforCSA1419;
        private FormattingRule TensionSteelResultSummaryRule;
        private FormattingRule ShearSteelResultSummaryRule;
        private FormattingRule TensionSteelDuctilitySummaryRule;
        private FormattingRule TensionPulloutStengthSummaryRule;
        private FormattingRule DontShowifTensionIsZero;
    }
}
