/*
 * Maps a version number and a table name to an array of column entries, as a method on the
 * ExchangeMailBoxRecovery form. Every table name it compares against, and every entry it returns,
 * comes from Strings.dwASLo7YBS called with a number. Control branches first on version (2003 and
 * 2007 share one branch, while 2010 and 2013 each have their own), then tests tableName against
 * each known table in turn and returns on the first match. For two tables under 2010 it returns
 * the form's sortedFolderNames and draftsFolderNames fields, so those results depend on form state
 * set before the call. An unmatched version or table, or any exception, ends in the same fallback
 * array X.
 */
using System;
using System.Windows.Forms;
using Strings = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX;

namespace ExchangeMailBoxRecovery
{
	public partial class ExchangeMailBoxRecovery :  System.Windows.Forms.Form
	{
        /// <summary>
        /// A fixed list is returned as a new array on each call. The two field-backed 2010 tables
        /// return the field's own array. A miss or a failure returns X, so the return value alone
        /// cannot tell "no such table" apart from "something threw".
        /// </summary>
        private String[] GetTableColumns(int version, String tableName, String extra)
        {
            // X is the fallback for every path that finds nothing. It is a one-element array, not
            // an empty one, so a caller that only checks Length > 0 will treat it as a one-column
            // result. It is returned after the branches and also from the catch block.
            String[]    X = { "" };
            // The try covers every comparison. A null tableName makes ToLower throw a
            // NullReferenceException, and the catch turns that into X instead of letting it reach
            // the caller.
            try
            {
                // version must equal one of the four handled numbers exactly. For example, 2016 or
                // 0 skips every branch and reaches return X, with no nearest-version fallback.
                if (version == 2003 || version == 2007)
                {
                    // Each test lowercases both tableName and the looked-up name with the current
                    // culture, so a tableName that differs only in letter case still selects this
                    // list. The lookup is called again on every test of every call, and nothing is
                    // cached between calls.
                    if (tableName.ToLower() == Strings.dwASLo7YBS(208040).ToLower())
                    {
                        // A new array is built on each call, so a caller may change its entries
                        // without affecting later results. The entries come back in the order
                        // written here.
                        return new String[]
                                  {Strings.dwASLo7YBS(206810), Strings.dwASLo7YBS(217982), Strings.dwASLo7YBS(217996), Strings.dwASLo7YBS(206796), Strings.dwASLo7YBS(206782), Strings.dwASLo7YBS(206824), Strings.dwASLo7YBS(203418) };
                    }
                    // This test only runs after the previous table failed to match. If two lookups
                    // ever gave names equal when lowercased, the earlier test would win and this
                    // list would never be returned.
                    if (tableName.ToLower() == Strings.dwASLo7YBS(4676).ToLower()) {
                        // Under 2003 and 2007 this table has three fixed entries. Under 2010 the
                        // same table name returns draftsFolderNames instead, and under 2013 it is
                        // not tested at all.
                        return new String[] { Strings.dwASLo7YBS(206838), Strings.dwASLo7YBS(206852), Strings.dwASLo7YBS(207156) };
                    }
                    // This table gets a single-entry list here and the same single entry under
                    // 2010. The 2013 branch has no test for it, so under 2013 it falls through to
                    // X.
                    if (tableName.ToLower() == Strings.dwASLo7YBS(213592).ToLower())
                    {
                        // This array is built fresh per call, and the lookup for 207028 is its
                        // only entry.
                        return new String[] { Strings.dwASLo7YBS(207028) };
                    }
                    // This is the largest list in the branch. The 2013 branch tests the same table
                    // name but returns only two entries, so the column set for this table depends
                    // heavily on version.
                    if (tableName.ToLower() == Strings.dwASLo7YBS(208180).ToLower())
                    {
                        // Several lookups repeat inside this list: 208526, 209026, 208274 and
                        // 208236 each appear twice. The array keeps every repeat, so its Length
                        // counts positions, not distinct entries.
                        return new[]
                                 {
                                     Strings.dwASLo7YBS(208236), Strings.dwASLo7YBS(208274), Strings.dwASLo7YBS(208310), Strings.dwASLo7YBS(208458), Strings.dwASLo7YBS(208496), Strings.dwASLo7YBS(208526),
                                     Strings.dwASLo7YBS(208554), Strings.dwASLo7YBS(218010), Strings.dwASLo7YBS(208568), Strings.dwASLo7YBS(208582), Strings.dwASLo7YBS(208622),
                                     Strings.dwASLo7YBS(208636), Strings.dwASLo7YBS(208526), Strings.dwASLo7YBS(209278), Strings.dwASLo7YBS(208650), Strings.dwASLo7YBS(208664),
                                     Strings.dwASLo7YBS(208694), Strings.dwASLo7YBS(208708), Strings.dwASLo7YBS(208722), Strings.dwASLo7YBS(208736), Strings.dwASLo7YBS(208750),
                                     Strings.dwASLo7YBS(208792), Strings.dwASLo7YBS(208834), Strings.dwASLo7YBS(208928), Strings.dwASLo7YBS(208984), Strings.dwASLo7YBS(209040),
                                     Strings.dwASLo7YBS(209096), Strings.dwASLo7YBS(209350), Strings.dwASLo7YBS(209824), Strings.dwASLo7YBS(209864), Strings.dwASLo7YBS(209640),
                                     Strings.dwASLo7YBS(210624), Strings.dwASLo7YBS(209604), Strings.dwASLo7YBS(210638), Strings.dwASLo7YBS(208998), Strings.dwASLo7YBS(209026),
                                     Strings.dwASLo7YBS(209174), Strings.dwASLo7YBS(209232), Strings.dwASLo7YBS(209292), Strings.dwASLo7YBS(209364), Strings.dwASLo7YBS(209414),
                                     Strings.dwASLo7YBS(208764), Strings.dwASLo7YBS(208778), Strings.dwASLo7YBS(209450), Strings.dwASLo7YBS(209488), Strings.dwASLo7YBS(209516),
                                     Strings.dwASLo7YBS(209160), Strings.dwASLo7YBS(208952), Strings.dwASLo7YBS(209026), Strings.dwASLo7YBS(208274), Strings.dwASLo7YBS(208236),
                                     Strings.dwASLo7YBS(209550), Strings.dwASLo7YBS(209678), Strings.dwASLo7YBS(209728), Strings.dwASLo7YBS(209784), Strings.dwASLo7YBS(208360),
                                     Strings.dwASLo7YBS(208400), Strings.dwASLo7YBS(208428), Strings.dwASLo7YBS(209054), Strings.dwASLo7YBS(209012), Strings.dwASLo7YBS(208200),
                                     Strings.dwASLo7YBS(209902), Strings.dwASLo7YBS(209940), Strings.dwASLo7YBS(209954), Strings.dwASLo7YBS(209968), Strings.dwASLo7YBS(210030),
                                     Strings.dwASLo7YBS(210044), Strings.dwASLo7YBS(210058), Strings.dwASLo7YBS(210072), Strings.dwASLo7YBS(210086), Strings.dwASLo7YBS(210100),
                                     Strings.dwASLo7YBS(210114), Strings.dwASLo7YBS(209068), Strings.dwASLo7YBS(209590), Strings.dwASLo7YBS(209770), Strings.dwASLo7YBS(210128),
                                     Strings.dwASLo7YBS(210180), Strings.dwASLo7YBS(209218), Strings.dwASLo7YBS(209082), Strings.dwASLo7YBS(208880), Strings.dwASLo7YBS(210232),
                                     Strings.dwASLo7YBS(210268), Strings.dwASLo7YBS(208324), Strings.dwASLo7YBS(210316), Strings.dwASLo7YBS(210354), Strings.dwASLo7YBS(210392),
                                     Strings.dwASLo7YBS(210432), Strings.dwASLo7YBS(210468), Strings.dwASLo7YBS(210508), Strings.dwASLo7YBS(210554), Strings.dwASLo7YBS(218024)
                                 };
                    }
                    // The 2013 branch also tests this table name, but it returns a one-entry list
                    // for it.
                    if (tableName.ToLower() == Strings.dwASLo7YBS(213734).ToLower()) {
                        // The lookup for 218096 appears twice here, fifth and twelfth, and both
                        // copies stay in the returned array. Several lookups in this list also
                        // appear in the list for 212216 (for example 211554, 211610, 211174 and
                        // 210000), so the two tables share some entries.
                        return new[]
                                 {
                                     Strings.dwASLo7YBS(218038),Strings.dwASLo7YBS(218054),Strings.dwASLo7YBS(218068),Strings.dwASLo7YBS(218082),Strings.dwASLo7YBS(218096),
                                     Strings.dwASLo7YBS(218110),Strings.dwASLo7YBS(218124),Strings.dwASLo7YBS(218138),Strings.dwASLo7YBS(218152),Strings.dwASLo7YBS(218166),
                                     Strings.dwASLo7YBS(218180),Strings.dwASLo7YBS(218096),Strings.dwASLo7YBS(218194),Strings.dwASLo7YBS(218208),Strings.dwASLo7YBS(218222),
                                     Strings.dwASLo7YBS(218236),Strings.dwASLo7YBS(218250),Strings.dwASLo7YBS(218264),Strings.dwASLo7YBS(218278),Strings.dwASLo7YBS(218292),
                                     Strings.dwASLo7YBS(218306),Strings.dwASLo7YBS(218320),Strings.dwASLo7YBS(218334),Strings.dwASLo7YBS(218348),Strings.dwASLo7YBS(218362),
                                     Strings.dwASLo7YBS(218376),Strings.dwASLo7YBS(218390),Strings.dwASLo7YBS(218404),Strings.dwASLo7YBS(218418),Strings.dwASLo7YBS(218432),
                                     Strings.dwASLo7YBS(218446),Strings.dwASLo7YBS(218460),Strings.dwASLo7YBS(218474),Strings.dwASLo7YBS(218488),Strings.dwASLo7YBS(218502),
                                     Strings.dwASLo7YBS(218516),Strings.dwASLo7YBS(218530),Strings.dwASLo7YBS(218544),Strings.dwASLo7YBS(218558),Strings.dwASLo7YBS(218572),
                                     Strings.dwASLo7YBS(218586),Strings.dwASLo7YBS(218600),Strings.dwASLo7YBS(218614),Strings.dwASLo7YBS(218628),Strings.dwASLo7YBS(218642),
                                     Strings.dwASLo7YBS(218656),Strings.dwASLo7YBS(218670),Strings.dwASLo7YBS(218684),Strings.dwASLo7YBS(218698),Strings.dwASLo7YBS(218712),
                                     Strings.dwASLo7YBS(218726),Strings.dwASLo7YBS(218740),Strings.dwASLo7YBS(218754),Strings.dwASLo7YBS(218768),Strings.dwASLo7YBS(218782),
                                     Strings.dwASLo7YBS(218796),Strings.dwASLo7YBS(218810),Strings.dwASLo7YBS(218824),Strings.dwASLo7YBS(218838),Strings.dwASLo7YBS(218852),
                                     Strings.dwASLo7YBS(218866),Strings.dwASLo7YBS(218880),Strings.dwASLo7YBS(218894),Strings.dwASLo7YBS(218908),Strings.dwASLo7YBS(218922),
                                     Strings.dwASLo7YBS(218936),Strings.dwASLo7YBS(218950),Strings.dwASLo7YBS(218964),Strings.dwASLo7YBS(218978),Strings.dwASLo7YBS(218992),
                                     Strings.dwASLo7YBS(219006),Strings.dwASLo7YBS(219020),Strings.dwASLo7YBS(219034),Strings.dwASLo7YBS(219048),Strings.dwASLo7YBS(219062),
                                     Strings.dwASLo7YBS(219076),Strings.dwASLo7YBS(219090),Strings.dwASLo7YBS(219104),Strings.dwASLo7YBS(219118),Strings.dwASLo7YBS(219132),
                                     Strings.dwASLo7YBS(219146),Strings.dwASLo7YBS(219162),Strings.dwASLo7YBS(219178),Strings.dwASLo7YBS(219194),Strings.dwASLo7YBS(219210),
                                     Strings.dwASLo7YBS(219224),Strings.dwASLo7YBS(219238),Strings.dwASLo7YBS(219252),Strings.dwASLo7YBS(219266),Strings.dwASLo7YBS(203326),
                                     Strings.dwASLo7YBS(203444),Strings.dwASLo7YBS(207100),Strings.dwASLo7YBS(219280),Strings.dwASLo7YBS(219294),Strings.dwASLo7YBS(219308),
                                     Strings.dwASLo7YBS(207072),Strings.dwASLo7YBS(219322),Strings.dwASLo7YBS(219336),Strings.dwASLo7YBS(219350),Strings.dwASLo7YBS(219364),
                                     Strings.dwASLo7YBS(5546),Strings.dwASLo7YBS(219378),Strings.dwASLo7YBS(219392),Strings.dwASLo7YBS(219406),Strings.dwASLo7YBS(219420),
                                     Strings.dwASLo7YBS(219434),Strings.dwASLo7YBS(5518),Strings.dwASLo7YBS(219448),Strings.dwASLo7YBS(219462),Strings.dwASLo7YBS(219476),
                                     Strings.dwASLo7YBS(219490),Strings.dwASLo7YBS(219504),Strings.dwASLo7YBS(219518),Strings.dwASLo7YBS(219532),Strings.dwASLo7YBS(210846),
                                     Strings.dwASLo7YBS(210860),Strings.dwASLo7YBS(211006),Strings.dwASLo7YBS(212044),Strings.dwASLo7YBS(211776),Strings.dwASLo7YBS(210950),
                                     Strings.dwASLo7YBS(210902),Strings.dwASLo7YBS(211342),Strings.dwASLo7YBS(211020),Strings.dwASLo7YBS(211118),Strings.dwASLo7YBS(210874),
                                     Strings.dwASLo7YBS(210888),Strings.dwASLo7YBS(211868),Strings.dwASLo7YBS(219546),Strings.dwASLo7YBS(211132),Strings.dwASLo7YBS(211554),
                                     Strings.dwASLo7YBS(211568),Strings.dwASLo7YBS(212128),Strings.dwASLo7YBS(212016),Strings.dwASLo7YBS(211062),Strings.dwASLo7YBS(212142),
                                     Strings.dwASLo7YBS(211596),Strings.dwASLo7YBS(212156),Strings.dwASLo7YBS(211174),Strings.dwASLo7YBS(211188),Strings.dwASLo7YBS(211610),
                                     Strings.dwASLo7YBS(212002),Strings.dwASLo7YBS(211790),Strings.dwASLo7YBS(211804),Strings.dwASLo7YBS(211230),Strings.dwASLo7YBS(211216),
                                     Strings.dwASLo7YBS(211202),Strings.dwASLo7YBS(211624),Strings.dwASLo7YBS(211638),Strings.dwASLo7YBS(212030),Strings.dwASLo7YBS(210000),
                                     Strings.dwASLo7YBS(212170),Strings.dwASLo7YBS(212202),Strings.dwASLo7YBS(211272),Strings.dwASLo7YBS(211258),Strings.dwASLo7YBS(211286),
                                     Strings.dwASLo7YBS(211300),Strings.dwASLo7YBS(211666),Strings.dwASLo7YBS(211680),Strings.dwASLo7YBS(211386),Strings.dwASLo7YBS(211314),
                                     Strings.dwASLo7YBS(211328)
                                 };
                    }
                    // This is the last of the six tables tested in the 2003/2007 branch. A
                    // tableName that matches none of them leaves this block and reaches return X.
                    if (tableName.ToLower() == Strings.dwASLo7YBS(212216).ToLower()) {
                        // Within this list 212364, 210964 and 212466 each appear twice. The
                        // entries 208310, 209824 and 210232 also occur in the list for 208180. The
                        // array is returned with all these entries exactly as written.
                        return new[]
                                 {
                                     Strings.dwASLo7YBS(212230),Strings.dwASLo7YBS(212266),Strings.dwASLo7YBS(212280),Strings.dwASLo7YBS(212294),Strings.dwASLo7YBS(212308),
                                     Strings.dwASLo7YBS(212322),Strings.dwASLo7YBS(212336),Strings.dwASLo7YBS(212350),Strings.dwASLo7YBS(212364),Strings.dwASLo7YBS(211090),
                                     Strings.dwASLo7YBS(211554),Strings.dwASLo7YBS(212420),Strings.dwASLo7YBS(212452),Strings.dwASLo7YBS(210964),Strings.dwASLo7YBS(212466),
                                     Strings.dwASLo7YBS(212480),Strings.dwASLo7YBS(211610),Strings.dwASLo7YBS(212494),Strings.dwASLo7YBS(212508),Strings.dwASLo7YBS(212522),
                                     Strings.dwASLo7YBS(211160),Strings.dwASLo7YBS(212536),Strings.dwASLo7YBS(212578),Strings.dwASLo7YBS(212606),Strings.dwASLo7YBS(208310),
                                     Strings.dwASLo7YBS(212620),Strings.dwASLo7YBS(210000),Strings.dwASLo7YBS(212666),Strings.dwASLo7YBS(212700),Strings.dwASLo7YBS(212744),
                                     Strings.dwASLo7YBS(212364),Strings.dwASLo7YBS(212758),Strings.dwASLo7YBS(210964),Strings.dwASLo7YBS(212466),Strings.dwASLo7YBS(211174),
                                     Strings.dwASLo7YBS(212816),Strings.dwASLo7YBS(210232),Strings.dwASLo7YBS(209824),Strings.dwASLo7YBS(212866),Strings.dwASLo7YBS(212900),
                                     Strings.dwASLo7YBS(212914),Strings.dwASLo7YBS(212928),Strings.dwASLo7YBS(212942),Strings.dwASLo7YBS(212956),Strings.dwASLo7YBS(212970),
                                     Strings.dwASLo7YBS(212984),Strings.dwASLo7YBS(212996),Strings.dwASLo7YBS(212378),Strings.dwASLo7YBS(212550),Strings.dwASLo7YBS(212392),
                                     Strings.dwASLo7YBS(212406),Strings.dwASLo7YBS(212564)
                                 };
                    }
                }
                else if (version == 2010)
                {
                    // Under 2010 the first two tables are answered from fields rather than fixed
                    // lists. The result therefore reflects whatever those fields hold at the
                    // moment of the call, and so depends on the order in which the form sets them
                    // and calls this method.
                    if (tableName.ToLower() == Strings.dwASLo7YBS(208040).ToLower())
                    {
                        // This returns the field's array itself, not a copy. A caller that writes
                        // into the result changes sortedFolderNames for every later caller as
                        // well.
                        return sortedFolderNames;
                    }
                    // This is the same table name that yields three fixed entries under 2003 and
                    // 2007.
                    if (tableName.ToLower() == Strings.dwASLo7YBS(4676).ToLower())
                    {
                        // Same as above: this result depends on the current value of draftsFolderNames,
                        // not on a fixed list, and is passed back as is without a null check.
                        return draftsFolderNames;
                    }
                    // From here on, the 2010 branch repeats the 2003/2007 tests and lists. Only
                    // the first two tables differ between those two branches.
                    if (tableName.ToLower() == Strings.dwASLo7YBS(213592).ToLower())
                    {
                        // The single entry matches the 2003/2007 result for this table.
                        return new String[] { Strings.dwASLo7YBS(207028) };
                    }
                    // The list below matches the list for this table in the 2003/2007 branch entry
                    // for entry. A change to one copy must be made in the other to keep the
                    // versions in step.
                    if (tableName.ToLower() == Strings.dwASLo7YBS(208180).ToLower())
                    {
                        // The same repeated lookups as in the 2003/2007 copy are kept here, so the
                        // Length is the same in both branches.
                        return new[]
                                 {
                                     Strings.dwASLo7YBS(208236), Strings.dwASLo7YBS(208274), Strings.dwASLo7YBS(208310), Strings.dwASLo7YBS(208458), Strings.dwASLo7YBS(208496), Strings.dwASLo7YBS(208526),
                                     Strings.dwASLo7YBS(208554), Strings.dwASLo7YBS(218010), Strings.dwASLo7YBS(208568), Strings.dwASLo7YBS(208582), Strings.dwASLo7YBS(208622),
                                     Strings.dwASLo7YBS(208636), Strings.dwASLo7YBS(208526), Strings.dwASLo7YBS(209278), Strings.dwASLo7YBS(208650), Strings.dwASLo7YBS(208664),
                                     Strings.dwASLo7YBS(208694), Strings.dwASLo7YBS(208708), Strings.dwASLo7YBS(208722), Strings.dwASLo7YBS(208736), Strings.dwASLo7YBS(208750),
                                     Strings.dwASLo7YBS(208792), Strings.dwASLo7YBS(208834), Strings.dwASLo7YBS(208928), Strings.dwASLo7YBS(208984), Strings.dwASLo7YBS(209040),
                                     Strings.dwASLo7YBS(209096), Strings.dwASLo7YBS(209350), Strings.dwASLo7YBS(209824), Strings.dwASLo7YBS(209864), Strings.dwASLo7YBS(209640),
                                     Strings.dwASLo7YBS(210624), Strings.dwASLo7YBS(209604), Strings.dwASLo7YBS(210638), Strings.dwASLo7YBS(208998), Strings.dwASLo7YBS(209026),
                                     Strings.dwASLo7YBS(209174), Strings.dwASLo7YBS(209232), Strings.dwASLo7YBS(209292), Strings.dwASLo7YBS(209364), Strings.dwASLo7YBS(209414),
                                     Strings.dwASLo7YBS(208764), Strings.dwASLo7YBS(208778), Strings.dwASLo7YBS(209450), Strings.dwASLo7YBS(209488), Strings.dwASLo7YBS(209516),
                                     Strings.dwASLo7YBS(209160), Strings.dwASLo7YBS(208952), Strings.dwASLo7YBS(209026), Strings.dwASLo7YBS(208274), Strings.dwASLo7YBS(208236),
                                     Strings.dwASLo7YBS(209550), Strings.dwASLo7YBS(209678), Strings.dwASLo7YBS(209728), Strings.dwASLo7YBS(209784), Strings.dwASLo7YBS(208360),
                                     Strings.dwASLo7YBS(208400), Strings.dwASLo7YBS(208428), Strings.dwASLo7YBS(209054), Strings.dwASLo7YBS(209012), Strings.dwASLo7YBS(208200),
                                     Strings.dwASLo7YBS(209902), Strings.dwASLo7YBS(209940), Strings.dwASLo7YBS(209954), Strings.dwASLo7YBS(209968), Strings.dwASLo7YBS(210030),
                                     Strings.dwASLo7YBS(210044), Strings.dwASLo7YBS(210058), Strings.dwASLo7YBS(210072), Strings.dwASLo7YBS(210086), Strings.dwASLo7YBS(210100),
                                     Strings.dwASLo7YBS(210114), Strings.dwASLo7YBS(209068), Strings.dwASLo7YBS(209590), Strings.dwASLo7YBS(209770), Strings.dwASLo7YBS(210128),
                                     Strings.dwASLo7YBS(210180), Strings.dwASLo7YBS(209218), Strings.dwASLo7YBS(209082), Strings.dwASLo7YBS(208880), Strings.dwASLo7YBS(210232),
                                     Strings.dwASLo7YBS(210268), Strings.dwASLo7YBS(208324), Strings.dwASLo7YBS(210316), Strings.dwASLo7YBS(210354), Strings.dwASLo7YBS(210392),
                                     Strings.dwASLo7YBS(210432), Strings.dwASLo7YBS(210468), Strings.dwASLo7YBS(210508), Strings.dwASLo7YBS(210554), Strings.dwASLo7YBS(218024)
                                 };
                    }
                    // Same table name as in the 2003/2007 branch, and the same list follows.
                    if (tableName.ToLower() == Strings.dwASLo7YBS(213734).ToLower())
                    {
                        // This list matches the 2003/2007 list for this table, including the
                        // doubled 218096 entry. Edits need to be mirrored between the two copies.
                        return new[]
                                 {
                                     Strings.dwASLo7YBS(218038),Strings.dwASLo7YBS(218054),Strings.dwASLo7YBS(218068),Strings.dwASLo7YBS(218082),Strings.dwASLo7YBS(218096),
                                     Strings.dwASLo7YBS(218110),Strings.dwASLo7YBS(218124),Strings.dwASLo7YBS(218138),Strings.dwASLo7YBS(218152),Strings.dwASLo7YBS(218166),
                                     Strings.dwASLo7YBS(218180),Strings.dwASLo7YBS(218096),Strings.dwASLo7YBS(218194),Strings.dwASLo7YBS(218208),Strings.dwASLo7YBS(218222),
                                     Strings.dwASLo7YBS(218236),Strings.dwASLo7YBS(218250),Strings.dwASLo7YBS(218264),Strings.dwASLo7YBS(218278),Strings.dwASLo7YBS(218292),
                                     Strings.dwASLo7YBS(218306),Strings.dwASLo7YBS(218320),Strings.dwASLo7YBS(218334),Strings.dwASLo7YBS(218348),Strings.dwASLo7YBS(218362),
                                     Strings.dwASLo7YBS(218376),Strings.dwASLo7YBS(218390),Strings.dwASLo7YBS(218404),Strings.dwASLo7YBS(218418),Strings.dwASLo7YBS(218432),
                                     Strings.dwASLo7YBS(218446),Strings.dwASLo7YBS(218460),Strings.dwASLo7YBS(218474),Strings.dwASLo7YBS(218488),Strings.dwASLo7YBS(218502),
                                     Strings.dwASLo7YBS(218516),Strings.dwASLo7YBS(218530),Strings.dwASLo7YBS(218544),Strings.dwASLo7YBS(218558),Strings.dwASLo7YBS(218572),
                                     Strings.dwASLo7YBS(218586),Strings.dwASLo7YBS(218600),Strings.dwASLo7YBS(218614),Strings.dwASLo7YBS(218628),Strings.dwASLo7YBS(218642),
                                     Strings.dwASLo7YBS(218656),Strings.dwASLo7YBS(218670),Strings.dwASLo7YBS(218684),Strings.dwASLo7YBS(218698),Strings.dwASLo7YBS(218712),
                                     Strings.dwASLo7YBS(218726),Strings.dwASLo7YBS(218740),Strings.dwASLo7YBS(218754),Strings.dwASLo7YBS(218768),Strings.dwASLo7YBS(218782),
                                     Strings.dwASLo7YBS(218796),Strings.dwASLo7YBS(218810),Strings.dwASLo7YBS(218824),Strings.dwASLo7YBS(218838),Strings.dwASLo7YBS(218852),
                                     Strings.dwASLo7YBS(218866),Strings.dwASLo7YBS(218880),Strings.dwASLo7YBS(218894),Strings.dwASLo7YBS(218908),Strings.dwASLo7YBS(218922),
                                     Strings.dwASLo7YBS(218936),Strings.dwASLo7YBS(218950),Strings.dwASLo7YBS(218964),Strings.dwASLo7YBS(218978),Strings.dwASLo7YBS(218992),
                                     Strings.dwASLo7YBS(219006),Strings.dwASLo7YBS(219020),Strings.dwASLo7YBS(219034),Strings.dwASLo7YBS(219048),Strings.dwASLo7YBS(219062),
                                     Strings.dwASLo7YBS(219076),Strings.dwASLo7YBS(219090),Strings.dwASLo7YBS(219104),Strings.dwASLo7YBS(219118),Strings.dwASLo7YBS(219132),
                                     Strings.dwASLo7YBS(219146),Strings.dwASLo7YBS(219162),Strings.dwASLo7YBS(219178),Strings.dwASLo7YBS(219194),Strings.dwASLo7YBS(219210),
                                     Strings.dwASLo7YBS(219224),Strings.dwASLo7YBS(219238),Strings.dwASLo7YBS(219252),Strings.dwASLo7YBS(219266),Strings.dwASLo7YBS(203326),
                                     Strings.dwASLo7YBS(203444),Strings.dwASLo7YBS(207100),Strings.dwASLo7YBS(219280),Strings.dwASLo7YBS(219294),Strings.dwASLo7YBS(219308),
                                     Strings.dwASLo7YBS(207072),Strings.dwASLo7YBS(219322),Strings.dwASLo7YBS(219336),Strings.dwASLo7YBS(219350),Strings.dwASLo7YBS(219364),
                                     Strings.dwASLo7YBS(5546),Strings.dwASLo7YBS(219378),Strings.dwASLo7YBS(219392),Strings.dwASLo7YBS(219406),Strings.dwASLo7YBS(219420),
                                     Strings.dwASLo7YBS(219434),Strings.dwASLo7YBS(5518),Strings.dwASLo7YBS(219448),Strings.dwASLo7YBS(219462),Strings.dwASLo7YBS(219476),
                                     Strings.dwASLo7YBS(219490),Strings.dwASLo7YBS(219504),Strings.dwASLo7YBS(219518),Strings.dwASLo7YBS(219532),Strings.dwASLo7YBS(210846),
                                     Strings.dwASLo7YBS(210860),Strings.dwASLo7YBS(211006),Strings.dwASLo7YBS(212044),Strings.dwASLo7YBS(211776),Strings.dwASLo7YBS(210950),
                                     Strings.dwASLo7YBS(210902),Strings.dwASLo7YBS(211342),Strings.dwASLo7YBS(211020),Strings.dwASLo7YBS(211118),Strings.dwASLo7YBS(210874),
                                     Strings.dwASLo7YBS(210888),Strings.dwASLo7YBS(211868),Strings.dwASLo7YBS(219546),Strings.dwASLo7YBS(211132),Strings.dwASLo7YBS(211554),
                                     Strings.dwASLo7YBS(211568),Strings.dwASLo7YBS(212128),Strings.dwASLo7YBS(212016),Strings.dwASLo7YBS(211062),Strings.dwASLo7YBS(212142),
                                     Strings.dwASLo7YBS(211596),Strings.dwASLo7YBS(212156),Strings.dwASLo7YBS(211174),Strings.dwASLo7YBS(211188),Strings.dwASLo7YBS(211610),
                                     Strings.dwASLo7YBS(212002),Strings.dwASLo7YBS(211790),Strings.dwASLo7YBS(211804),Strings.dwASLo7YBS(211230),Strings.dwASLo7YBS(211216),
                                     Strings.dwASLo7YBS(211202),Strings.dwASLo7YBS(211624),Strings.dwASLo7YBS(211638),Strings.dwASLo7YBS(212030),Strings.dwASLo7YBS(210000),
                                     Strings.dwASLo7YBS(212170),Strings.dwASLo7YBS(212202),Strings.dwASLo7YBS(211272),Strings.dwASLo7YBS(211258),Strings.dwASLo7YBS(211286),
                                     Strings.dwASLo7YBS(211300),Strings.dwASLo7YBS(211666),Strings.dwASLo7YBS(211680),Strings.dwASLo7YBS(211386),Strings.dwASLo7YBS(211314),
                                     Strings.dwASLo7YBS(211328)
                                 };
                    }
                    // This is the last table tested under 2010. A tableName matching none of the
                    // six falls out of the branch to return X.
                    if (tableName.ToLower() == Strings.dwASLo7YBS(212216).ToLower())
                    {
                        // This list matches the 2003/2007 list for this table, with the same
                        // doubled entries kept.
                        return new[]
                                 {
                                     Strings.dwASLo7YBS(212230),Strings.dwASLo7YBS(212266),Strings.dwASLo7YBS(212280),Strings.dwASLo7YBS(212294),Strings.dwASLo7YBS(212308),
                                     Strings.dwASLo7YBS(212322),Strings.dwASLo7YBS(212336),Strings.dwASLo7YBS(212350),Strings.dwASLo7YBS(212364),Strings.dwASLo7YBS(211090),
                                     Strings.dwASLo7YBS(211554),Strings.dwASLo7YBS(212420),Strings.dwASLo7YBS(212452),Strings.dwASLo7YBS(210964),Strings.dwASLo7YBS(212466),
                                     Strings.dwASLo7YBS(212480),Strings.dwASLo7YBS(211610),Strings.dwASLo7YBS(212494),Strings.dwASLo7YBS(212508),Strings.dwASLo7YBS(212522),
                                     Strings.dwASLo7YBS(211160),Strings.dwASLo7YBS(212536),Strings.dwASLo7YBS(212578),Strings.dwASLo7YBS(212606),Strings.dwASLo7YBS(208310),
                                     Strings.dwASLo7YBS(212620),Strings.dwASLo7YBS(210000),Strings.dwASLo7YBS(212666),Strings.dwASLo7YBS(212700),Strings.dwASLo7YBS(212744),
                                     Strings.dwASLo7YBS(212364),Strings.dwASLo7YBS(212758),Strings.dwASLo7YBS(210964),Strings.dwASLo7YBS(212466),Strings.dwASLo7YBS(211174),
                                     Strings.dwASLo7YBS(212816),Strings.dwASLo7YBS(210232),Strings.dwASLo7YBS(209824),Strings.dwASLo7YBS(212866),Strings.dwASLo7YBS(212900),
                                     Strings.dwASLo7YBS(212914),Strings.dwASLo7YBS(212928),Strings.dwASLo7YBS(212942),Strings.dwASLo7YBS(212956),Strings.dwASLo7YBS(212970),
                                     Strings.dwASLo7YBS(212984),Strings.dwASLo7YBS(212996),Strings.dwASLo7YBS(212378),Strings.dwASLo7YBS(212550),Strings.dwASLo7YBS(212392),
                                     Strings.dwASLo7YBS(212406),Strings.dwASLo7YBS(212564)
                                 };
                    }
                }
                else if (version == 2013)
                {
                    // The 2013 branch recognises only three table names. The tables for 4676,
                    // 213592 and 212216 have no test here, so under 2013 they yield X.
                    if (tableName.ToLower() == Strings.dwASLo7YBS(208040).ToLower())
                    {
                        // None of the three lookups here (213360, 206758 and 213340) appears in
                        // the 2003/2007 list for this table. Under 2010 the same table comes from
                        // sortedFolderNames instead.
                        return new[]
                                 {
                                     Strings.dwASLo7YBS(213360),
                                     Strings.dwASLo7YBS(206758),
                                     Strings.dwASLo7YBS(213340)
                                 };
                    }
                    // This is the same table name that returns the long list in the older
                    // branches, here reduced to two entries.
                    if (tableName.ToLower() == Strings.dwASLo7YBS(208180).ToLower())
                    {
                        // The lookup for 5940 is also the only entry of the 213734 list below, so
                        // under 2013 those two tables have that entry in common.
                        return new[]
                                 {
                                     Strings.dwASLo7YBS(5940), Strings.dwASLo7YBS(5898)
                                 };
                    }
                    // This is the third and last table known to the 2013 branch.
                    if (tableName.ToLower() == Strings.dwASLo7YBS(213734).ToLower())
                    {
                        // This is a one-element array with the lookup for 5940. Like X it has
                        // Length 1, so the entry itself must be checked to tell it apart from the
                        // fallback.
                        return new[]
                                 {
                                     Strings.dwASLo7YBS(5940)
                                 };
                    }
                }
                // This line is reached when the version is unhandled or no table test in the
                // chosen branch matched. For example, version 2013 with a tableName equal,
                // ignoring case, to the lookup for 212216 passes the version test, fails all three
                // table tests, and returns X.
                return X;
            }
            catch
            {
                // Any exception thrown inside the try is caught here with no logging, and X is
                // returned. That includes ToLower on a null tableName and any throw from a lookup
                // call. The same one-element array therefore stands for both a miss and a failure.
                return X;
            }
        }
    }
}
