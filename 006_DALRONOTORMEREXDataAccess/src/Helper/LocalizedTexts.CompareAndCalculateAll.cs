/*
 * Supplies display text for a compare-and-calculate view: many two-part symbol labels and a set of
 * captions that can be overridden. Each symbol getter reads
 * Globals.Default.CurrentDesignMethodValue on every call and builds a new two-element string
 * array, so a label follows whichever design method is current when a binding reads it. Setters
 * store the incoming value and raise the change notification under the property's own name, which
 * makes bound views call the getter again. Caption getters return their stored text unless it is
 * null, empty or whitespace, and otherwise return a fixed English default.
 */
using DALRONO.TORMEREX.Shared;
using System.ComponentModel;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns { "α", "eq" } only while the design method value is 3 or 38. For any other
        /// value, including 4 and 57, both elements are string.Empty, so a bound view shows nothing
        /// but still receives an array of length two.
        /// </summary>
        public string[] AlphaEqSign { 
            get
            {
                // The design method is read on every get and never cached, so a change to
                // Globals.Default.CurrentDesignMethodValue only shows up once something reads this
                // property again, for example after a PropertyChanged notification for it.
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    // A new array is allocated on each read, so a caller that edits the returned
                    // elements does not change what the next read returns.
                    return new string[] { "α", "eq" };
                }
                // The fallback keeps the two-element shape with empty strings instead of returning
                // null, so code that indexes [0] and [1] works for every design method value.
                return new string[] {string.Empty,string.Empty };
            }
            set
            {
                alphaEqSign = value;
                // Raising the notification is what makes bound views call the getter again, and
                // the getter then recomputes the pair from the current design method.
                RaisePropertyChanged("AlphaEqSign");
            }
        }
        /// <summary>
        /// Follows the same rule as AlphaEqSign: { "α", "gap" } for design method 3 or 38, and an
        /// empty pair for every other value.
        /// </summary>
        public string[] AlphaGapSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "α", "gap" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                alphaGapSign = value;
                RaisePropertyChanged("AlphaGapSign");
            }
        }
        /// <summary>
        /// Gives { "α", "m" } for design method 3 or 38. Any other value yields two empty strings.
        /// </summary>
        public string[] AlphaMSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "α", "m" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                alphaMSign = value;
                RaisePropertyChanged("AlphaMSign");
            }
        }
        /// <summary>
        /// Yields { "l", "a" } under design method 3 or 38 and an empty pair otherwise. For
        /// example, with the value 4 a bound label receives { "", "" }.
        /// </summary>
        public string[] LaSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "l", "a" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                laSign = value;
                RaisePropertyChanged("LaSign");
            }
        }
        /// <summary>
        /// For design method 3 or 38 this returns { "a", "3" }. The digit is the whole second
        /// element, not a separate third entry.
        /// </summary>
        public string[] A3Sign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "a", "3" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                a3Sign = value;
                RaisePropertyChanged("A3Sign");
            }
        }
        /// <summary>
        /// Returns { "e", "1" } for design method 3 or 38, and two empty strings for any other
        /// value.
        /// </summary>
        public string[] E1Sign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "e", "1"};
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                a3Sign = value;
                RaisePropertyChanged("E1Sign");
            }
        }
        /// <summary>
        /// The Ψ labels from here through PSIHSpSign share one pattern. The first element is "Ψ"
        /// and the second holds the comma-separated suffix. Both are filled only for design method
        /// 3 or 38.
        /// </summary>
        public string[] PSINSSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    // The comma inside "s,N" belongs to the second element itself, so a consumer
                    // that splits or joins on commas would see it as part of the suffix.
                    return new string[] { "Ψ", "s,N" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                nedSign = value;
                RaisePropertyChanged("PSINSSign");
            }
        }
        /// <summary>
        /// Gives { "Ψ", "re,N" } for design method 3 or 38 and an empty pair otherwise.
        /// </summary>
        public string[] PSINRESign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "Ψ", "re,N" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                nedSign = value;
                RaisePropertyChanged("PSINRESign");
            }
        }
        /// <summary>
        /// Gives { "Ψ", "ec,N" } for design method 3 or 38 and an empty pair otherwise.
        /// </summary>
        public string[] PSINECSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "Ψ", "ec,N" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                nedSign = value;
                RaisePropertyChanged("PSINECSign");
            }
        }
        /// <summary>
        /// Gives { "Ψ", "M,N" } for design method 3 or 38 and an empty pair otherwise.
        /// </summary>
        public string[] PSINMSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "Ψ", "M,N" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                psiNMSign = value;
                RaisePropertyChanged("PSINMSign");
            }
        }
        /// <summary>
        /// Gives { "Ψ", "h,sp" } for design method 3 or 38, and empty strings for all other values.
        /// </summary>
        public string[] PSIHSpSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "Ψ", "h,sp"};
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                psiHSpSign = value;
                RaisePropertyChanged("PSIHSpSign");
            }
        }
        /// <summary>
        /// Unlike the labels around it, this one tests for design method 4 or 57. It returns { "Ψ",
        /// "c" } for those values and an empty pair for 3 and 38. Any value outside these four
        /// leaves both this label and its 3-or-38 neighbours empty.
        /// </summary>
        public string[] PSICSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4||Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "Ψ", "c" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                psiCSign = value;
                RaisePropertyChanged("PSICSign");
            }
        }
        /// <summary>
        /// Gives { "S", "cr,N" } for design method 3 or 38, and an empty pair otherwise.
        /// </summary>
        public string[] SCRNSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "S", "cr,N"};
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                sCRNSign = value;
                RaisePropertyChanged("SCRNSign");
            }
        }
        /// <summary>
        /// Uses the same "S" symbol as SCRNSign with the suffix "cr,sp", under the same 3-or-38
        /// condition.
        /// </summary>
        public string[] SCRSPSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "S", "cr,sp" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                sCRSPSign = value;
                RaisePropertyChanged("SCRSPSign");
            }
        }
        /// <summary>
        /// Gives { "C", "cr,N" } for design method 3 or 38, and an empty pair otherwise.
        /// </summary>
        public string[] CCRNSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "C", "cr,N" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                cCRNSign = value;
                RaisePropertyChanged("CCRNSign");
            }
        }
        /// <summary>
        /// Counterpart of CCRNSign with the suffix "cr,sp", under the same condition.
        /// </summary>
        public string[] CCRSPSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "C", "cr,sp" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                cCRSPSign = value;
                RaisePropertyChanged("CCRSPSign");
            }
        }
        /// <summary>
        /// Gives { "f", "ck" } for design method 3 or 38, and an empty pair otherwise.
        /// </summary>
        public string[] FCKSign {
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "f", "ck" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                fckSign = value;
                RaisePropertyChanged("FCKSign");
            }
        
        }
        /// <summary>
        /// The four γ labels that follow differ only in their suffix text, each of which ends in
        /// "(DLS)". Each one is filled only for design method 3 or 38.
        /// </summary>
        public string[] DispDlsNSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "γ", "N,req(DLS)" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                dispDlsNSign = value;
                RaisePropertyChanged("DispDlsNSign");
            }
        }
        /// <summary>
        /// Gives { "γ", "V,req(DLS)" } for design method 3 or 38, and an empty pair otherwise.
        /// </summary>
        public string[] DispDlsNVSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "γ", "V,req(DLS)" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                dispDlsNVSign = value;
                RaisePropertyChanged("DispDlsNVSign");
            }
        }
        /// <summary>
        /// Gives { "γ", "N,sei(DLS)" } for design method 3 or 38, and an empty pair otherwise.
        /// </summary>
        public string[] DispDlsNAncSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "γ", "N,sei(DLS)" };
                }
                return new string[] { string.Empty, string.Empty};
            }
            set
            {
                dispDlsNAncSign = value;
                RaisePropertyChanged("DispDlsNAncSign");
            }
        }
        /// <summary>
        /// Gives { "γ", "V,sei(DLS)" } for design method 3 or 38, and an empty pair otherwise.
        /// </summary>
        public string[] DispDlsNAncVSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "γ", "V,sei(DLS)" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                dispDlsNAncVSign = value;
                RaisePropertyChanged("DispDlsNAncVSign");
            }
        }
        /// <summary>
        /// Gives { "N", "Rd,c" } for design method 3 or 38, and an empty pair otherwise.
        /// </summary>
        public string[] NrdNBRSign 
        { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "N", "Rd,c" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                nedSign = value;
                RaisePropertyChanged("NrdNBRSign");
            }
        }
        /// <summary>
        /// Gives { "N", "Rd,p" } for design method 3 or 38. It shares the "Rd" part of its suffix
        /// with NrdNBRSign and ends in p instead of c.
        /// </summary>
        public string[] NrdpSign 
        {
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "N", "Rd,p" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                nrdpSign = value;
                RaisePropertyChanged("NrdpSign");
            }
        }
        /// <summary>
        /// Gives { "N", "Rk,c" } for design method 3 or 38, and an empty pair otherwise.
        /// </summary>
        public string[] NrkfNBRSign 
        {
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "N", "Rk,c" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                nrkfNBRSign = value;
                RaisePropertyChanged("NrkfNBRSign");
            }
        }
        /// <summary>
        /// Gives { "N", "Rk,p" } for design method 3 or 38, and an empty pair otherwise.
        /// </summary>
        public string[] NrkfNPulloutSign 
        {
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "N", "Rk,p" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                nrkfNPulloutSign = value;
                RaisePropertyChanged("NrkfNPulloutSign");
            }
        }
        /// <summary>
        /// Gives { "γ", "Mp" } for design method 3 or 38. The suffix has no comma, unlike the
        /// "Rk,p" label just above.
        /// </summary>
        public string[] GammaNPulloutSign 
        {
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "γ", "Mp" };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                gammaNPulloutSign = value;
                RaisePropertyChanged("GammaNPulloutSign");
            }
        }
        /// <summary>
        /// The active case returns { "n", string.Empty }, so even under design method 3 or 38 the
        /// second element is empty. Only the first element tells the two branches apart: "n" versus
        /// "".
        /// </summary>
        public string[] NExpSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return new string[] { "n", string.Empty };
                }
                return new string[] { string.Empty, string.Empty };
            }
            set
            {
                nExpSign = value;
                RaisePropertyChanged("NExpSign");
            }
        }
        /// <summary>
        /// From here on, most labels switch on design method 4 or 57 and never fall back to an
        /// empty pair. For 4 or 57 this gives { "N", "sar" }, and every other value, including 3
        /// and 38, gives { "φN", "sa" }.
        /// </summary>
        public string[] NsaSign { 
            get
            {
                // In the 4-or-57 branch the suffix gains a trailing r, and in the other branch the
                // symbol carries a φ prefix. The same pairing recurs in many of the properties
                // below.
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "sar" };
                }
                return new string[] { "φN", "sa" };
            }
            set
            {
                nsaSign = value;
                RaisePropertyChanged("NsaSign");
            }
        }
        /// <summary>
        /// Both branches keep "N" as the symbol and only the suffix changes: "fa" for 4 or 57, "ua"
        /// otherwise. NfaSign and NfaSignle return the same two pairs.
        /// </summary>
        public string[] NuaSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "fa" };
                }
                return new string[] { "N", "ua" };
            }
            set
            {
                nuaSign = value;
                RaisePropertyChanged("NuaSign");
            }
        }
        /// <summary>
        /// Gives { "N", "cbgr" } for design method 4 or 57, and { "φN", "cbg" } for any other
        /// value.
        /// </summary>
        public string[] NcbgSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "cbgr" };
                }
                return new string[] { "φN", "cbg" };
            }
            set
            {
                ncbgSign = value;
                RaisePropertyChanged("NcbgSign");
            }
        }
        /// <summary>
        /// Returns the same pairs as NcbSign: { "N", "cbr" } for 4 or 57 and { "φN", "cb" }
        /// otherwise.
        /// </summary>
        public string[] NcbgSignle 
        {
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4 || Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "cbr" };
                }
                return new string[] { "φN", "cb" };
            }
            set
            {
                ncbgSignle = value;
                RaisePropertyChanged("NcbgSignle");
            }
        }
        /// <summary>
        /// Gives { "N", "cbr" } for design method 4 or 57, and { "φN", "cb" } for any other value.
        /// </summary>
        public string[] NcbSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "cbr" };
                }
                return new string[] { "φN", "cb" };
            }
            set
            {
                ncbSign = value;
                RaisePropertyChanged("NcbSign");
            }
        }
        /// <summary>
        /// The identifier begins with a capital Greek Φ, so bindings must spell it that way. The
        /// 4-or-57 branch gives { "N", "cpr" } and the fallback gives { "φN", "pn" }. NcpSign
        /// returns the same two pairs.
        /// </summary>
        public string[] ΦNpnSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "cpr" };
                }
                return new string[] { "φN", "pn"};
            }
            set
            {
                φnpnSign = value;
                RaisePropertyChanged("ΦNpnSign");
            }
        }
        /// <summary>
        /// Gives { "N", "pr" } for design method 4 or 57. Otherwise it gives { "N", "p" }, with no
        /// φ prefix on the symbol.
        /// </summary>
        public string[] NpSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "pr" };
                }
                return new string[] { "N", "p" };
            }
            set
            {
                npSign = value;
                RaisePropertyChanged("NpSign");
            }
        }
        /// <summary>
        /// This getter has no design-method check, so every read returns { "N", "p" }. That equals
        /// NpSign's fallback, so the two differ only when the value is 4 or 57.
        /// </summary>
        public string[] nNpSign { 
            get
            {
                return new string[] { "N", "p" };
            }
            set
            {
                nnpSign = value;
                RaisePropertyChanged("nNpSign");
            }
        }
        /// <summary>
        /// For 4 or 57 it gives { "N", "pr" }, the same as NpSign. Otherwise it gives { "N", "pn"
        /// }, which has no φ, unlike ΦNpnSign's fallback.
        /// </summary>
        public string[] NpnSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "pr" };
                }
                return new string[] { "N", "pn" };
            }
            set
            {
                npnSign = value;
                RaisePropertyChanged("NpnSign");
            }
        }
        /// <summary>
        /// Gives { "N", "ar" } for design method 4 or 57, and { "φN", "a" } otherwise.
        /// </summary>
        public string[] NaSign 
        {
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "ar" };
                }
                return new string[] { "φN", "a" };
            }
            set
            {
                naSign = value;
                RaisePropertyChanged("NaSign");
            }
        }
        /// <summary>
        /// Gives { "N", "agr" } for design method 4 or 57, and { "φN", "ag" } otherwise.
        /// </summary>
        public string[] NagSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "agr"};
                }
                return new string[] { "φN", "ag" };
            }
            set
            {
                nagSign = value;
                RaisePropertyChanged("NagSign");
            }
        }
        /// <summary>
        /// Gives { "N", "sbr" } for design method 4 or 57, and { "φN", "sb" } otherwise.
        /// </summary>
        public string[] NsbSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "sbr" };
                }
                return new string[] { "φN", "sb" };
            }
            set
            {
                nsbSign = value;
                RaisePropertyChanged("NsbSign");
            }
        }
        /// <summary>
        /// Gives { "N", "sbgr" } for design method 4 or 57, and { "φN", "sbg" } otherwise. The
        /// fallback suffix drops the trailing r.
        /// </summary>
        public string[] NsbgrSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "sbgr" };
                }
                return new string[] { "φN", "sbg" };
            }
            set
            {
                nsbgrSign = value;
                RaisePropertyChanged("NsbgrSign");
            }
        }
        /// <summary>
        /// Returns the same pairs as NuaSign: { "N", "fa" } for 4 or 57 and { "N", "ua" }
        /// otherwise.
        /// </summary>
        public string[] NfaSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "fa" };
                }
                return new string[] { "N", "ua" };
            }
            set
            {
                nfaSign = value;
                RaisePropertyChanged("NfaSign");
            }
        }
        /// <summary>
        /// Identical in output to NfaSign but stores into its own field and raises its own
        /// notification name.
        /// </summary>
        public string[] NfaSignle { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "fa" };
                }
                return new string[] { "N", "ua" };
            }
            set
            {
                nfaSignle = value;
                RaisePropertyChanged("NfaSignle");
            }
        }
        /// <summary>
        /// The V labels below mirror the N ones, using "V" or "φV" as the symbol. This one returns
        /// { "V", "cbr" } for 4 or 57 and { "φV", "cb" } otherwise.
        /// </summary>
        public string[] VcbgSingle { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "V", "cbr" };
                }
                return new string[] { "φV", "cb" };
            }
            set
            {
                vcbgSingle = value;
                RaisePropertyChanged("VcbgSingle");
            }
        }
        /// <summary>
        /// Returns { "V", "cbgr" } for 4 or 57 and { "φV", "cbg" } otherwise. ΦVcbgSign has the
        /// same fallback, but its 4-or-57 suffix is "cbrg".
        /// </summary>
        public string[] Vcbg {
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "V","cbgr" };
                }
                return new string[] { "φV", "cbg" };
            }
            set 
            {
                vcbg = value;
                RaisePropertyChanged("Vcbg");
            }
        
        }
        /// <summary>
        /// Both branches keep "V" and only the suffix switches between "fa" for 4 or 57 and "ua"
        /// otherwise. VuaSign and VuaSingle return the same pairs.
        /// </summary>
        public string[] VfaSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "V", "fa" };
                }
                return new string[] { "V", "ua" };
            }
            set
            {
                vfaSign = value;
                RaisePropertyChanged("VfaSign");
            }
        }
        /// <summary>
        /// Gives { "V", "sar" } for 4 or 57, and { "φV", "sa" } otherwise.
        /// </summary>
        public string[] VsaSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "V", "sar" };
                }
                return new string[] { "φV", "sa" };
            }
            set
            {
                vsaSign = value;
                RaisePropertyChanged("VsaSign");
            }
        }
        /// <summary>
        /// Gives the same pairs as VfaSign: { "V", "fa" } or { "V", "ua" }.
        /// </summary>
        public string[] VuaSign 
        {
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "V", "fa" };
                }
                return new string[] { "V", "ua" };
            }
            set
            {
                vuaSign = value;
                RaisePropertyChanged("VuaSign");
            }
        }
        /// <summary>
        /// Same output as VuaSign, with its own backing field and notification name.
        /// </summary>
        public string[] VuaSingle { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "V", "fa" };
                }
                return new string[] { "V", "ua" };
            }
            set
            {
                vuaSingle = value;
                RaisePropertyChanged("VuaSingle");
            }
        }
        /// <summary>
        /// The identifier starts with a capital Φ. For 4 or 57 it returns { "V", "cbrg" }, and
        /// otherwise { "φV", "cbg" }.
        /// </summary>
        public string[] ΦVcbgSign {
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "V", "cbrg" };
                }
                return new string[] { "φV", "cbg" };
            }
            set
            {
                φvcbgSign = value;
                RaisePropertyChanged("ΦVcbgSign");
            }
        }
        /// <summary>
        /// Its fallback is { "V", "cbg" } without φ, unlike Vcbg. Views bound to the two show
        /// different symbols for any design method other than 4 and 57.
        /// </summary>
        public string[] VcbgSign {
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "V", "cbgr" };
                }
                return new string[] { "V", "cbg" };
            }
            set
            {
                vcbgSign = value;
                RaisePropertyChanged("VcbgSign");
            }
        }
        /// <summary>
        /// Gives { "V", "cbgr" } for 4 or 57 and { "V", "cb" } otherwise, so switching into those
        /// methods adds both g and r to the suffix.
        /// </summary>
        public string[] VcbgSignle { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "V", "cbgr" };
                }
                return new string[] { "V", "cb" };
            }
            set
            {
                vcbgSignle = value;
                RaisePropertyChanged("VcbgSignle");
            }
        }
        /// <summary>
        /// Gives { "V", "cpgr" } for design method 4 or 57, and { "φV", "cpg" } otherwise.
        /// </summary>
        public string[] VcpgSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4|| Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "V", "cpgr" };
                }
                return new string[] { "φV", "cpg" };
            }
            set
            {
                vcpgSign = value;
                RaisePropertyChanged("VcpgSign");
            }
        }
        /// <summary>
        /// Gives { "N", "cpr" } for 4 or 57 and { "φN", "pn" } otherwise, the same pairs as
        /// ΦNpnSign.
        /// </summary>
        public string[] NcpSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4 || Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "cpr" };
                }
                return new string[] { "φN", "pn" };
            }
            set
            {
                ncpSign = value;
                RaisePropertyChanged("NcpSign");
            }
        }
        /// <summary>
        /// Gives { "N", "cpgr" } for 4 or 57, and { "N", "cpg" } with no φ otherwise.
        /// </summary>
        public string[] NcpgSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4 || Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "N", "cpgr" };
                }
                return new string[] { "N", "cpg" };
            }
            set
            {
                ncpgSign = value;
                RaisePropertyChanged("NcpgSign");
            }
        }
        /// <summary>
        /// Gives { "V", "cpr" } for design method 4 or 57, and { "φV", "cp" } otherwise.
        /// </summary>
        public string[] VcpSign 
        {
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4 || Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "V", "cpr" };
                }
                return new string[] { "φV", "cp" };
            }
            set
            {
                vcpSign = value;
                RaisePropertyChanged("VcpSign");
            }
        }
        /// <summary>
        /// Returns the same pairs as VcpSign and raises the notification under its own name,
        /// "VcpSingle".
        /// </summary>
        public string[] VcpSingle { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4 || Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "V", "cpr" };
                }
                return new string[] { "φV", "cp" };
            }
            set
            {
                vcpSign = value;
                RaisePropertyChanged("VcpSingle");
            }
        }
        /// <summary>
        /// Gives { "V", "sar" } for 4 or 57 and { "V", "sa" } otherwise. VsaSign matches the first
        /// branch but uses "φV" in its fallback.
        /// </summary>
        public string[] VsarSign { 
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == 4 || Globals.Default.CurrentDesignMethodValue == 57)
                {
                    return new string[] { "V", "sar" };
                }
                return new string[] { "V", "sa" };
            }
            set
            {
                vsarSign = value;
                RaisePropertyChanged("VsarSign");
            }
        }

        /// <summary>
        /// The caption properties from here on return the stored text when it contains any
        /// non-whitespace character, and an English default otherwise. For example, after CustomYes
        /// = "  " the getter returns "YES"; after CustomYes = "Ja" it returns "Ja".
        /// </summary>
        public string CustomYes
        {
            get { return !string.IsNullOrWhiteSpace(customYes) ? customYes : "YES"; }
            set
            {
                // The comparison only skips a redundant assignment. The notification below still
                // fires on every set, including when the value is unchanged, so listeners re-read
                // the caption regardless.
                if (value != customYes)
                {
                    customYes = value;
                }
                RaisePropertyChanged("CustomYes");
            }
        }
        /// <summary>
        /// Falls back to "Set Active" while the stored text is null, empty or whitespace.
        /// </summary>
        public string SetActive
        {
            get { return !string.IsNullOrWhiteSpace(setActive) ? setActive : "Set Active"; }
            set
            {
                if (value != setActive)
                {
                    setActive = value;
                }
                RaisePropertyChanged("SetActive");
            }
        }
        /// <summary>
        /// Falls back to "Delete" when no non-blank text has been stored.
        /// </summary>
        public string Delete
        {
            get { return !string.IsNullOrWhiteSpace(delete) ? delete : "Delete"; }
            set
            {
                if (value != delete)
                {
                    delete = value;
                }
                RaisePropertyChanged("Delete");
            }
        }
        /// <summary>
        /// Its default "COMPARE" matches CompareButton's, but each keeps its own stored text, so
        /// overriding one leaves the other on its default.
        /// </summary>
        public string Compare
        {
            get { return !string.IsNullOrWhiteSpace(compare) ? compare : "COMPARE"; }
            set
            {
                if (value != compare)
                {
                    compare = value;
                }
                RaisePropertyChanged("Compare");
            }
        }
        /// <summary>
        /// Falls back to "Products" when the stored text is blank.
        /// </summary>
        public string Products
        {
            get { return !string.IsNullOrWhiteSpace(products) ? products : "Products"; }
            set
            {
                if (value != products)
                {
                    products = value;
                }
                RaisePropertyChanged("Products");
            }
        }
        /// <summary>
        /// Falls back to "Sizes" when the stored text is blank.
        /// </summary>
        public string Sizes
        {
            get { return !string.IsNullOrWhiteSpace(sizes) ? sizes : "Sizes"; }
            set
            {
                if (value != sizes)
                {
                    sizes = value;
                }
                RaisePropertyChanged("Sizes");
            }
        }
        /// <summary>
        /// Falls back to "Expand All Groups". Setting null or whitespace restores that default on
        /// the next read.
        /// </summary>
        public string ExpandAllGroups
        {
            get { return !string.IsNullOrWhiteSpace(expandAllGroups) ? expandAllGroups : "Expand All Groups"; }
            set
            {
                if (value != expandAllGroups)
                {
                    expandAllGroups = value;
                }
                RaisePropertyChanged("ExpandAllGroups");
            }
        }
        /// <summary>
        /// Falls back to "Calculating...", including the three trailing dots.
        /// </summary>
        public string Calculating
        {
            get { return !string.IsNullOrWhiteSpace(calculating) ? calculating : "Calculating..."; }
            set
            {
                if (value != calculating)
                {
                    calculating = value;
                }
                RaisePropertyChanged("Calculating");
            }
        }
        /// <summary>
        /// Falls back to "Loading Report..." when the stored text is blank.
        /// </summary>
        public string LoadingReport
        {
            get { return !string.IsNullOrWhiteSpace(loadingReport) ? loadingReport : "Loading Report..."; }
            set
            {
                if (value != loadingReport)
                {
                    loadingReport = value;
                }
                RaisePropertyChanged("LoadingReport");
            }
        }
        /// <summary>
        /// Falls back to "Collapse All Groups", the counterpart of ExpandAllGroups.
        /// </summary>
        public string CollapseAllGroups
        {
            get { return !string.IsNullOrWhiteSpace(collapseAllGroups) ? collapseAllGroups : "Collapse All Groups"; }
            set
            {
                if (value != collapseAllGroups)
                {
                    collapseAllGroups = value;
                }
                RaisePropertyChanged("CollapseAllGroups");
            }
        }
        /// <summary>
        /// Falls back to "Materials" when the stored text is blank.
        /// </summary>
        public string Materials
        {
            get { return !string.IsNullOrWhiteSpace(materials) ? materials : "Materials"; }
            set
            {
                if (value != materials)
                {
                    materials = value;
                }
                RaisePropertyChanged("Materials");
            }
        }
        /// <summary>
        /// Falls back to "Ungrouped" when the stored text is blank.
        /// </summary>
        public string Ungrouped
        {
            get { return !string.IsNullOrWhiteSpace(ungrouped) ? ungrouped : "Ungrouped"; }
            set
            {
                if (value != ungrouped)
                {
                    ungrouped = value;
                }
                RaisePropertyChanged("Ungrouped");
            }
        }

        /// <summary>
        /// This setter assigns without the equality check used above. The result is the same: the
        /// stored text is replaced and the notification is raised on every set.
        /// </summary>
        public string NewView
        {
            get { return !string.IsNullOrWhiteSpace(newView) ? newView : "NEW VIEW"; }
            set { newView = value;  RaisePropertyChanged("NewView"); }
        }

        /// <summary>
        /// Falls back to "Add View". Like NewView, its setter assigns and notifies unconditionally.
        /// </summary>
        public string AddView
        {
            get { return !string.IsNullOrWhiteSpace(addView) ? addView : "Add View"; }
            set { addView = value; RaisePropertyChanged("AddView"); }
        }

        /// <summary>
        /// Falls back to "Enter Name..." when the stored text is blank.
        /// </summary>
        public string EnterName
        {
            get { return !string.IsNullOrWhiteSpace(enterName) ? enterName : "Enter Name..."; }
            set { enterName = value; RaisePropertyChanged("EnterName"); }
        }

        /// <summary>
        /// The default is a full descriptive sentence, and any non-blank stored text replaces all
        /// of it rather than part of it.
        /// </summary>
        public string CalculateAllText
        {
            get { return !string.IsNullOrWhiteSpace(calculateAllText) ? calculateAllText : "See our entire library of products and quickly compute results for all sizes and embedments"; }
            set
            {
                if (value != calculateAllText)
                {
                    calculateAllText = value;
                }
                RaisePropertyChanged("CalculateAllText");
            }
        }

        /// <summary>
        /// Falls back to "Calculate and Compare Anchors" when the stored text is blank.
        /// </summary>
        public string CalculateandCompareAnchors
        {
            get { return !string.IsNullOrWhiteSpace(calculateandCompareAnchors) ? calculateandCompareAnchors : "Calculate and Compare Anchors"; }
            set
            {
                if (value != calculateandCompareAnchors)
                {
                    calculateandCompareAnchors = value;
                }
                RaisePropertyChanged("CalculateandCompareAnchors");
            }
        }

        /// <summary>
        /// Its default "CALCULATE" matches CalculateButton's, but the two are stored separately and
        /// can be overridden independently.
        /// </summary>
        public string Calculate
        {
            get { return !string.IsNullOrWhiteSpace(calculate) ? calculate : "CALCULATE"; }
            set { calculate = value; RaisePropertyChanged("Calculate"); }
        }

        /// <summary>
        /// Falls back to "SPECIFICATION NOTE" when the stored text is blank.
        /// </summary>
        public string SpecificationNote
        {
            get { return !string.IsNullOrWhiteSpace(specificationNote) ? specificationNote : "SPECIFICATION NOTE"; }
            set { specificationNote = value; RaisePropertyChanged("SpecificationNote"); }
        }

        /// <summary>
        /// Falls back to "COMPARE", with its own field separate from Compare.
        /// </summary>
        public string CompareButton
        {
            get { return !string.IsNullOrWhiteSpace(compareButton) ? compareButton : "COMPARE"; }
            set { compareButton = value; RaisePropertyChanged("CompareButton"); }
        }

        /// <summary>
        /// Falls back to "CALCULATE", with its own field separate from Calculate.
        /// </summary>
        public string CalculateButton
        {
            get { return !string.IsNullOrWhiteSpace(calculateButton) ? calculateButton : "CALCULATE"; }
            set { calculateButton = value; RaisePropertyChanged("CalculateButton"); }
        }

        /// <summary>
        /// The one-line setter keeps the compare-then-always-notify shape used by CustomYes. The
        /// default is "CALCULATE ALL".
        /// </summary>
        public string CalculateAllHeading
        {
            get { return !string.IsNullOrWhiteSpace(calculateAllHeading) ? calculateAllHeading : "CALCULATE ALL"; }
            set { if (value != calculateAllHeading) { calculateAllHeading = value; } RaisePropertyChanged("CalculateAllHeading"); }
        }

        /// <summary>
        /// The default caption is "OPEN LIBRARY", so that text on screen traces back to this
        /// property rather than to one with a matching name.
        /// </summary>
        public string CalculateAllAnchors
        {
            get { return !string.IsNullOrWhiteSpace(calculateAllAnchors) ? calculateAllAnchors : "OPEN LIBRARY"; }
            set { if (value != calculateAllAnchors) { calculateAllAnchors = value; } RaisePropertyChanged("CalculateAllAnchors"); }
        }

        /// <summary>
        /// Falls back to "Group" when the stored text is blank, and notifies on every set.
        /// </summary>
        public string GroupHeader
        {
            get { return !string.IsNullOrWhiteSpace(groupHeader) ? groupHeader : "Group"; }
            set { if (value != groupHeader) { groupHeader = value; } RaisePropertyChanged("GroupHeader"); }
        }

        /// <summary>
        /// Falls back to "Brand" when the stored text is blank, and notifies on every set.
        /// </summary>
        public string BrandHeader
        {
            get { return !string.IsNullOrWhiteSpace(brandHeader) ? brandHeader : "Brand"; }
            set { if (value != brandHeader) { brandHeader = value; } RaisePropertyChanged("BrandHeader"); }
        }
    }
}
