/*
 * Supplies a fixed list of region codes, turns each code into a display string, and fills a list
 * control's item collection with name-and-code pairs. PopulateList drives the flow. It clears the
 * target IList, takes one fresh list from GetRegionCodes, passes each code through TranslateRegion
 * and adds a ListItemHelper<string> holding the translated text and the raw code. The class has no
 * fields and keeps no state between calls, so its three static methods can be called in any order
 * and any number of times. Every code comes from an e.vt call and every display string from a
 * StrResources property, each read when the call runs.
 */
using System.Collections;
using System.Collections.Generic;
using Calnoza.WinForms;
using Galmevo.Utils.Properties;

namespace Galmevo.Utils
{
    /// <summary>
    /// Holds the fixed set of region codes and maps each one to a display string from StrResources.
    /// GetRegionCodes and TranslateRegion are two parallel lists kept in the same order. A code
    /// added to the first but not the second is shown as its raw code. A code added only to the
    /// second is never offered.
    /// </summary>
    public class UserRegions
    {
        /// <summary>
        /// Builds a new list on every call, so a caller may sort, filter or add to the result
        /// without changing what later callers get. The order here is the order in which
        /// PopulateList shows the regions.
        /// </summary>
        public static List<string> GetRegionCodes()
        {
            // Every call to this method runs each e.vt call again; nothing is cached here.
            return new List<string>() {
                e.vt(24253),
                e.vt(24193),
                e.vt(24197),
                e.vt(24201),
                e.vt(24205),
                e.vt(24209),
                e.vt(24213),
                e.vt(24217),
                e.vt(24221),
                e.vt(24289),
                e.vt(24293),
                e.vt(24297),
                e.vt(24301),
                e.vt(24305),
                e.vt(24309),
                e.vt(24313),
                e.vt(24317),
                e.vt(24318),
                e.vt(24258),
                e.vt(24262),
                e.vt(24266),
                e.vt(24270),
                e.vt(24274),
                e.vt(24278),
                e.vt(24282),
                e.vt(24286),
                e.vt(24098),
                e.vt(24102),
                e.vt(24106),
                e.vt(24110),
                e.vt(24114),
                e.vt(24118),
                e.vt(24122),
                e.vt(24126),
                e.vt(24066),
                e.vt(24070),
                e.vt(24074),
                e.vt(24078),
                e.vt(24082),
                e.vt(24086),
                e.vt(24090),
                e.vt(24094),
                e.vt(24162),
                e.vt(24166),
                e.vt(24170),
                e.vt(24174),
                e.vt(24178),
                e.vt(24182),
                e.vt(24186),
                e.vt(24190),
                e.vt(24130),
                e.vt(24134),
                e.vt(24138),
                e.vt(24142),
                e.vt(24146),
                e.vt(24150),
                e.vt(24154),
                e.vt(24158),
                e.vt(24483),
                e.vt(24487),
                e.vt(24491),
                e.vt(24495),
                e.vt(24499),
                e.vt(24500),
                e.vt(24504),
                e.vt(24508),
                e.vt(24448),
                e.vt(24452),
                e.vt(24456),
                e.vt(24460),
                e.vt(24464),
                e.vt(24468),
                e.vt(24472),
                e.vt(24476),
                e.vt(24544),
                e.vt(24549),
                e.vt(24553),
                e.vt(24557),
                e.vt(24561),
                e.vt(24565),
                e.vt(24569),
                e.vt(24573),
                e.vt(24513),
                e.vt(24517),
                e.vt(24521),
                e.vt(24525),
                e.vt(24529),
                e.vt(24533),
                e.vt(24537),
                e.vt(24541),
                e.vt(24353),
                e.vt(24357),
                e.vt(24361),
                e.vt(24365),
                e.vt(24369),
                e.vt(24373),
                e.vt(24377),
                e.vt(24381),
                e.vt(24321),
                e.vt(24325),
                e.vt(24329),
                e.vt(24333),
                e.vt(24337),
                e.vt(24341),
                e.vt(24345),
                e.vt(24349),
                e.vt(24417),
                e.vt(24421),
                e.vt(24425),
                e.vt(24429),
                e.vt(24433),
                e.vt(24437),
                e.vt(24441),
                e.vt(24445),
                e.vt(24385),
                e.vt(24389),
                e.vt(24393),
                e.vt(24397),
                e.vt(24401),
                e.vt(24405),
                e.vt(24409),
                e.vt(24413),
                e.vt(23713),
                e.vt(23717),
                e.vt(23721),
                e.vt(23725),
                e.vt(23729),
                e.vt(23733),
                e.vt(23737),
                e.vt(23741),
                e.vt(23681),
                e.vt(23685),
                e.vt(23689),
                e.vt(23693),
                e.vt(23697),
                e.vt(23698),
                e.vt(23702),
                e.vt(23706),
                e.vt(23710),
                e.vt(23778),
                e.vt(23782),
                e.vt(23786),
                e.vt(23790),
                e.vt(23794),
                e.vt(23798),
                e.vt(23802),
                e.vt(23806),
                e.vt(23746),
                e.vt(23750),
                e.vt(23754),
                e.vt(23758),
                e.vt(23762),
                e.vt(23766),
                e.vt(23770),
                e.vt(23774),
                e.vt(23586),
                e.vt(23590),
                e.vt(23594),
                e.vt(23598),
                e.vt(23602),
                e.vt(23606),
                e.vt(23610),
                e.vt(23614),
                e.vt(23554),
                e.vt(23558),
                e.vt(23562),
                e.vt(23566),
                e.vt(23570),
                e.vt(23574),
                e.vt(23578),
                e.vt(23582),
                e.vt(23650),
                e.vt(23654),
                e.vt(23658),
                e.vt(23662),
                e.vt(23666),
                e.vt(23671),
                e.vt(23675),
                e.vt(23679),
                e.vt(23619),
                e.vt(23623),
                e.vt(23627),
                e.vt(23631),
                e.vt(23635),
                e.vt(23639),
                e.vt(23643)
            };
        }

        /// <summary>
        /// Returns the display string for a region code, or the argument unchanged when no branch
        /// matches, so an unknown code shows as itself rather than failing. A null argument matches
        /// no branch, because string equality with null is false, and null comes back. The
        /// comparison is the ordinal, case-sensitive string ==, so a code that differs in letter
        /// case or has extra spaces is not translated.
        /// </summary>
        public static string TranslateRegion(string region)
        {
            // Branches are checked top to bottom and the first match returns. If two calls yield
            // the same code, the lower branch is never reached. The branches follow GetRegionCodes
            // order, so the k-th code in that list is found after k comparisons, and each
            // comparison evaluates e.vt afresh. With 186 branches, a miss costs 186 e.vt calls.
            if (region == e.vt(24253)) return StrResources.zv;
            // A match on this second branch costs two e.vt calls: the one compared in the branch
            // above and this one. Both operands of == are evaluated before the test, so every
            // branch passed over still pays for its e.vt call. The return ends the scan, so no
            // branch below it runs.
            if (region == e.vt(24193)) return StrResources.zw;
            if (region == e.vt(24197)) return StrResources.zx;
            // Each code maps to the StrResources property on its own line. That property is read
            // on every successful return and nothing is stored here, so a later call for the same
            // code reads the property again instead of reusing an earlier result.
            if (region == e.vt(24201)) return StrResources.zz;
            if (region == e.vt(24205)) return StrResources.aaa;
            if (region == e.vt(24209)) return StrResources.aab;
            if (region == e.vt(24213)) return StrResources.aae;
            if (region == e.vt(24217)) return StrResources.aaf;
            if (region == e.vt(24221)) return StrResources.aag;
            if (region == e.vt(24289)) return StrResources.aah;
            if (region == e.vt(24293)) return StrResources.aai;
            if (region == e.vt(24297)) return StrResources.aal;
            if (region == e.vt(24301)) return StrResources.aam;
            if (region == e.vt(24305)) return StrResources.aan;
            if (region == e.vt(24309)) return StrResources.aao;
            if (region == e.vt(24313)) return StrResources.aap;
            if (region == e.vt(24317)) return StrResources.aaq;
            // This branch is position 18 in the scan. A code matching here is found after 18
            // comparisons, which is the same count PopulateList spends when it reaches the
            // eighteenth code from GetRegionCodes.
            if (region == e.vt(24318)) return StrResources.aar;
            if (region == e.vt(24258)) return StrResources.aas;
            if (region == e.vt(24262)) return StrResources.aat;
            if (region == e.vt(24266)) return StrResources.aau;
            if (region == e.vt(24270)) return StrResources.aav;
            // Because each branch returns at once, a code found early does not pay for the
            // comparisons below it. Reordering the branches would change the cost of each lookup
            // but not its result, as long as no two e.vt calls return the same string.
            if (region == e.vt(24274)) return StrResources.aaw;
            if (region == e.vt(24278)) return StrResources.aax;
            if (region == e.vt(24282)) return StrResources.aay;
            if (region == e.vt(24286)) return StrResources.aaz;
            // Branch order follows the lines, not the numeric value passed to e.vt. This argument
            // is smaller than the ones above, yet the branch sits at position 27 because
            // GetRegionCodes lists the code 27th. Keeping the two orders equal is what makes the
            // k-th code of the list cost k comparisons during PopulateList.
            if (region == e.vt(24098)) return StrResources.aba;
            if (region == e.vt(24102)) return StrResources.abb;
            if (region == e.vt(24106)) return StrResources.abc;
            if (region == e.vt(24110)) return StrResources.abd;
            if (region == e.vt(24114)) return StrResources.abe;
            if (region == e.vt(24118)) return StrResources.abf;
            if (region == e.vt(24122)) return StrResources.abk;
            if (region == e.vt(24126)) return StrResources.abl;
            if (region == e.vt(24066)) return StrResources.abo;
            if (region == e.vt(24070)) return StrResources.abp;
            if (region == e.vt(24074)) return StrResources.abr;
            // Codes pair with the property named on the same line, and the property names need not
            // follow any sequence, as abu ahead of abt shows. When a branch is moved, move its
            // e.vt argument and its property together, or two codes end up showing each other's
            // names.
            if (region == e.vt(24078)) return StrResources.abu;
            if (region == e.vt(24082)) return StrResources.abt;
            if (region == e.vt(24086)) return StrResources.abw;
            if (region == e.vt(24090)) return StrResources.abx;
            if (region == e.vt(24094)) return StrResources.aby;
            // Every call to TranslateRegion starts the scan again from the top. A caller that
            // translates the same code many times pays the full cost each time, because no result
            // is remembered between calls.
            if (region == e.vt(24162)) return StrResources.abz;
            if (region == e.vt(24166)) return StrResources.aca;
            if (region == e.vt(24170)) return StrResources.acb;
            if (region == e.vt(24174)) return StrResources.acd;
            if (region == e.vt(24178)) return StrResources.ace;
            if (region == e.vt(24182)) return StrResources.acf;
            if (region == e.vt(24186)) return StrResources.acg;
            if (region == e.vt(24190)) return StrResources.ach;
            // If an e.vt call on any line throws, the exception leaves TranslateRegion at once.
            // Codes on later branches are then never compared, and the final return that hands
            // back the argument unchanged is not reached either.
            if (region == e.vt(24130)) return StrResources.aci;
            if (region == e.vt(24134)) return StrResources.acj;
            if (region == e.vt(24138)) return StrResources.acm;
            if (region == e.vt(24142)) return StrResources.acn;
            if (region == e.vt(24146)) return StrResources.acp;
            if (region == e.vt(24150)) return StrResources.acq;
            if (region == e.vt(24154)) return StrResources.acv;
            if (region == e.vt(24158)) return StrResources.acw;
            if (region == e.vt(24483)) return StrResources.acx;
            if (region == e.vt(24487)) return StrResources.acy;
            if (region == e.vt(24491)) return StrResources.acz;
            if (region == e.vt(24495)) return StrResources.ada;
            if (region == e.vt(24499)) return StrResources.adb;
            // A match here, at position 64, comes after 63 failed comparisons. For PopulateList,
            // the codes up to and including this one add 1 + 2 + ... + 64 = 2,080 calls to its
            // total.
            if (region == e.vt(24500)) return StrResources.adc;
            if (region == e.vt(24504)) return StrResources.ade;
            if (region == e.vt(24508)) return StrResources.adf;
            if (region == e.vt(24448)) return StrResources.adg;
            if (region == e.vt(24452)) return StrResources.adh;
            if (region == e.vt(24456)) return StrResources.adi;
            if (region == e.vt(24460)) return StrResources.adj;
            if (region == e.vt(24464)) return StrResources.adk;
            if (region == e.vt(24468)) return StrResources.adl;
            if (region == e.vt(24472)) return StrResources.adm;
            if (region == e.vt(24476)) return StrResources.adn;
            if (region == e.vt(24544)) return StrResources.ado;
            if (region == e.vt(24549)) return StrResources.adp;
            if (region == e.vt(24553)) return StrResources.adq;
            if (region == e.vt(24557)) return StrResources.adr;
            if (region == e.vt(24561)) return StrResources.ads;
            if (region == e.vt(24565)) return StrResources.aef;
            if (region == e.vt(24569)) return StrResources.aeg;
            if (region == e.vt(24573)) return StrResources.aeh;
            if (region == e.vt(24513)) return StrResources.aei;
            if (region == e.vt(24517)) return StrResources.aej;
            if (region == e.vt(24521)) return StrResources.aek;
            if (region == e.vt(24525)) return StrResources.ael;
            if (region == e.vt(24529)) return StrResources.aem;
            if (region == e.vt(24533)) return StrResources.aen;
            if (region == e.vt(24537)) return StrResources.aeo;
            if (region == e.vt(24541)) return StrResources.aep;
            if (region == e.vt(24353)) return StrResources.aeq;
            if (region == e.vt(24357)) return StrResources.aer;
            if (region == e.vt(24361)) return StrResources.aes;
            // This branch is position 94 of 186, the start of the lower half. Positions 94 to 186
            // account for 13,020 of PopulateList's 17,391 comparison calls, against 4,371 for
            // positions 1 to 93, so codes listed late dominate the cost of filling a list.
            if (region == e.vt(24365)) return StrResources.aeu;
            if (region == e.vt(24369)) return StrResources.aev;
            if (region == e.vt(24373)) return StrResources.aew;
            if (region == e.vt(24377)) return StrResources.aex;
            if (region == e.vt(24381)) return StrResources.aey;
            if (region == e.vt(24321)) return StrResources.afd;
            if (region == e.vt(24325)) return StrResources.afe;
            if (region == e.vt(24329)) return StrResources.aff;
            if (region == e.vt(24333)) return StrResources.afg;
            if (region == e.vt(24337)) return StrResources.afi;
            if (region == e.vt(24341)) return StrResources.afj;
            if (region == e.vt(24345)) return StrResources.afk;
            if (region == e.vt(24349)) return StrResources.afl;
            if (region == e.vt(24417)) return StrResources.afm;
            if (region == e.vt(24421)) return StrResources.afo;
            if (region == e.vt(24425)) return StrResources.afp;
            if (region == e.vt(24429)) return StrResources.afq;
            if (region == e.vt(24433)) return StrResources.afr;
            if (region == e.vt(24437)) return StrResources.afs;
            if (region == e.vt(24441)) return StrResources.aft;
            if (region == e.vt(24445)) return StrResources.afu;
            if (region == e.vt(24385)) return StrResources.afv;
            if (region == e.vt(24389)) return StrResources.afw;
            if (region == e.vt(24393)) return StrResources.afx;
            if (region == e.vt(24397)) return StrResources.afy;
            if (region == e.vt(24401)) return StrResources.afz;
            if (region == e.vt(24405)) return StrResources.aga;
            if (region == e.vt(24409)) return StrResources.agb;
            if (region == e.vt(24413)) return StrResources.agc;
            // Argument 23713 is lower than every argument above it, yet this branch is at position
            // 123 because that is where GetRegionCodes lists the code. Placing the branch anywhere
            // else would still translate the code correctly, only at a different number of
            // comparisons.
            if (region == e.vt(23713)) return StrResources.agd;
            if (region == e.vt(23717)) return StrResources.age;
            if (region == e.vt(23721)) return StrResources.agf;
            if (region == e.vt(23725)) return StrResources.agg;
            if (region == e.vt(23729)) return StrResources.agj;
            if (region == e.vt(23733)) return StrResources.agm;
            if (region == e.vt(23737)) return StrResources.agn;
            if (region == e.vt(23741)) return StrResources.ago;
            if (region == e.vt(23681)) return StrResources.agp;
            if (region == e.vt(23685)) return StrResources.agq;
            if (region == e.vt(23689)) return StrResources.agr;
            if (region == e.vt(23693)) return StrResources.ags;
            if (region == e.vt(23697)) return StrResources.agt;
            // A match at position 136 follows 135 failed comparisons, each with its own e.vt call.
            // There is no lookup table or dictionary to shortcut the scan, so the cost grows with
            // every branch added above a code.
            if (region == e.vt(23698)) return StrResources.agu;
            if (region == e.vt(23702)) return StrResources.ahl;
            if (region == e.vt(23706)) return StrResources.ahm;
            if (region == e.vt(23710)) return StrResources.ahs;
            if (region == e.vt(23778)) return StrResources.aht;
            if (region == e.vt(23782)) return StrResources.ahu;
            if (region == e.vt(23786)) return StrResources.ahv;
            if (region == e.vt(23790)) return StrResources.ahw;
            if (region == e.vt(23794)) return StrResources.ahx;
            if (region == e.vt(23798)) return StrResources.ahy;
            if (region == e.vt(23802)) return StrResources.aia;
            if (region == e.vt(23806)) return StrResources.aib;
            if (region == e.vt(23746)) return StrResources.aic;
            if (region == e.vt(23750)) return StrResources.aid;
            if (region == e.vt(23754)) return StrResources.aie;
            if (region == e.vt(23758)) return StrResources.aif;
            if (region == e.vt(23762)) return StrResources.aig;
            if (region == e.vt(23766)) return StrResources.aih;
            if (region == e.vt(23770)) return StrResources.aii;
            if (region == e.vt(23774)) return StrResources.aij;
            if (region == e.vt(23586)) return StrResources.aim;
            if (region == e.vt(23590)) return StrResources.ain;
            if (region == e.vt(23594)) return StrResources.aio;
            if (region == e.vt(23598)) return StrResources.aip;
            if (region == e.vt(23602)) return StrResources.aiq;
            if (region == e.vt(23606)) return StrResources.air;
            if (region == e.vt(23610)) return StrResources.ais;
            if (region == e.vt(23614)) return StrResources.ait;
            if (region == e.vt(23554)) return StrResources.aiu;
            if (region == e.vt(23558)) return StrResources.aiw;
            if (region == e.vt(23562)) return StrResources.aix;
            if (region == e.vt(23566)) return StrResources.aiy;
            // A caller can tell a hit from a miss by comparing the result with its argument only
            // when the display string differs from the code. A property whose text equals its code
            // looks exactly like an untranslated one.
            if (region == e.vt(23570)) return StrResources.aiz;
            if (region == e.vt(23574)) return StrResources.ajd;
            if (region == e.vt(23578)) return StrResources.aje;
            if (region == e.vt(23582)) return StrResources.ajf;
            // This class holds no shared state, so two threads translating at once cannot affect
            // each other's result through anything held here. Each call compares against its own
            // e.vt results and reads its own StrResources value.
            if (region == e.vt(23650)) return StrResources.ajg;
            if (region == e.vt(23654)) return StrResources.ajh;
            if (region == e.vt(23658)) return StrResources.aji;
            if (region == e.vt(23662)) return StrResources.ajk;
            if (region == e.vt(23666)) return StrResources.ajl;
            if (region == e.vt(23671)) return StrResources.ajm;
            if (region == e.vt(23675)) return StrResources.ajp;
            if (region == e.vt(23679)) return StrResources.ajq;
            if (region == e.vt(23619)) return StrResources.ajr;
            if (region == e.vt(23623)) return StrResources.ajs;
            if (region == e.vt(23627)) return StrResources.ajt;
            if (region == e.vt(23631)) return StrResources.ajw;
            if (region == e.vt(23635)) return StrResources.ajx;
            if (region == e.vt(23639)) return StrResources.ajy;
            // This final branch is position 186. A hit here costs 186 e.vt calls, exactly what a
            // miss costs, and a miss then returns the argument itself. A new region needs an e.vt
            // line at the end of GetRegionCodes and a new branch below this one, so that its
            // position matches in both lists and PopulateList's cost stays at k calls for the k-th
            // code.
            if (region == e.vt(23643)) return StrResources.ajz;
            // Reached for any code outside the 186 branches above, including empty and null; the
            // caller gets back exactly what it passed.
            return region;
        }

        /// <summary>
        /// Replaces the contents of the given list with one entry per code, in GetRegionCodes
        /// order. Each entry is built from the translated name first and the raw code second. The
        /// list must allow Clear and Add; by the IList contract, a read-only or fixed-size list
        /// throws NotSupportedException.
        /// </summary>
        public static void PopulateList(IList list)
        {
            // Clearing first keeps repeated calls from adding the same regions again; any items
            // the caller put in the list beforehand are lost.
            list.Clear();
            // GetRegionCodes is evaluated once here, not per item. TranslateRegion scans its
            // branches in list order, so when each code matches its own branch, filling the list
            // makes 1 + 2 + ... + 186 = 17,391 e.vt calls for the comparisons. The 186 calls that
            // build the code list come on top of that.
            foreach (string code in UserRegions.GetRegionCodes())
                list.Add(new ListItemHelper<string>(UserRegions.TranslateRegion(code), code));
        }
    }
}
