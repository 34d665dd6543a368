using Calnoza.WinForms;
using Galmevo.Protection;
using System;
namespace Galmevo.Utils
{
    /// <summary>
    /// Summary description for SPFeatures.
    /// </summary>
    public class SPFeatures
    {
        #region Private Members
        private SPFeatures()
        {
        }

        public static SPFeatures Instance
        {
            get
            {
                return Nested.instance;
            }
        }
        private SPVariant variant;

        private bool _PyrotechnicsOnly = false;
        private bool _UseHorizons = false;
        private bool _UseDomains = false;
        private bool _UseMaterialType = false;
        private bool _UseHoleStates = false;
        private bool _VibrationModel = false;
        private bool _OnlineVibration = false;
        private bool _EditVibTemplates = false;
        private bool _Segregate = false;
        private bool _Viewer = false;
        private bool _AdvDrilling = false;
        private bool _AdvHoleLayout = false;
        private bool _AdvLoadingRules = false;
        private bool _ProjectCosts = false;
        private bool _bml = false;
        private bool _allow12Intercepts = false;
        private bool _blastsurvey = false;
        private bool _advblastsurvey = false;
        private bool _laserSurvey = false;
        private bool _strataBlasting = false;
        private bool _reportMgr = false;
        private bool _useProtection = true;
        private bool _resourceUpdate = true;

        private bool _useMSW = false;
        private bool _useMWD = false;
        private bool _allowTrials = true;
        private bool _designreports = false;
        private bool _exceptions = false;
        private bool _t2advdesign = false;
        private bool _allowloggerII = false;

        private void Initialize()
        {
            _PyrotechnicsOnly = variant == SPVariant.Shotplus;

            _UseHorizons = variant == SPVariant.ShotplusPro ||
                           variant == SPVariant.ShotplusPrem ||
                           variant == SPVariant.BDA;

            _UseDomains = variant == SPVariant.ShotplusPro ||
                          variant == SPVariant.ShotplusPrem;

            _UseMaterialType = variant == SPVariant.BDA ||
                               variant == SPVariant.ShotplusPro ||
                               variant == SPVariant.ShotplusPrem ||
                               variant == SPVariant.ShotplusViewer;

            _UseHoleStates = variant == SPVariant.ShotplusPro ||
                             variant == SPVariant.ShotplusPrem ||
                             variant == SPVariant.ShotplusViewer;

            _VibrationModel = variant == SPVariant.ShotplusPro ||
                              variant == SPVariant.ShotplusPrem;

            _OnlineVibration = variant == SPVariant.ShotplusPro ||
                               variant == SPVariant.ShotplusPrem ||
                               variant == SPVariant.ShotplusI;

            _EditVibTemplates = variant == SPVariant.ShotplusPro;

            _Segregate = variant == SPVariant.ShotplusPro ||
                         variant == SPVariant.ShotplusPrem;

            _Viewer = variant == SPVariant.ShotplusViewer;

            _AdvDrilling = variant == SPVariant.ShotplusPro ||
                           variant == SPVariant.ShotplusPrem ||
                           variant == SPVariant.ShotplusViewer ||
                           variant == SPVariant.BDA;

            _AdvHoleLayout = variant == SPVariant.ShotplusPro ||
                             variant == SPVariant.ShotplusPrem ||
                             variant == SPVariant.ShotplusViewer ||
                             variant == SPVariant.BDA;

            _AdvLoadingRules = variant == SPVariant.ShotplusPro ||
                               variant == SPVariant.ShotplusPrem ||
                               variant == SPVariant.BDA;

            _ProjectCosts = variant == SPVariant.ShotplusPro ||
                            variant == SPVariant.ShotplusPrem ||
                            variant == SPVariant.BDA;

            _bml = variant == SPVariant.ShotplusPro ||
                   variant == SPVariant.ShotplusPrem;

            _allow12Intercepts = variant == SPVariant.ShotplusPro ||
                                 variant == SPVariant.BDA;

            _blastsurvey = variant == SPVariant.ShotplusPro ||
                           variant == SPVariant.ShotplusPrem;

            _advblastsurvey = variant == SPVariant.ShotplusPro ||
                          variant == SPVariant.ShotplusPrem;

            _strataBlasting = variant == SPVariant.ShotplusPro ||
                              variant == SPVariant.BDA;

            _laserSurvey = variant == SPVariant.ShotplusPro ||
                           variant == SPVariant.ShotplusPrem;

            _reportMgr = variant == SPVariant.ShotplusPro ||
                         variant == SPVariant.ShotplusPrem ||
                         variant == SPVariant.ShotplusViewer ||
                         variant == SPVariant.ShotplusTPro;

            _useProtection = variant != SPVariant.ShotplusViewer;

            _resourceUpdate = variant != SPVariant.ShotplusViewer;

            _allowTrials = (variant == SPVariant.Shotplus ||
                            variant == SPVariant.ShotplusI);

            _useMSW = variant == SPVariant.ShotplusPro ||
                      variant == SPVariant.ShotplusTPro;

            _useMWD = (variant == SPVariant.ShotplusPro);

            _exceptions = variant == SPVariant.ShotplusPro ||
                          variant == SPVariant.ShotplusPrem ||
                          variant == SPVariant.ShotplusTPro;

            _designreports = variant == SPVariant.ShotplusPro ||
                             variant == SPVariant.ShotplusPrem ||
                             variant == SPVariant.ShotplusTPro;

            _t2advdesign = variant == SPVariant.ShotplusTPro ||
                           variant == SPVariant.ShotplusTPrem;

            CopyProtection protection = new CopyProtection();

            if (!_allow12Intercepts)
                _allow12Intercepts = protection.CheckProductKey(e.vt(23252));

            if (!_strataBlasting)
                _strataBlasting = protection.CheckProductKey(e.vt(23263));

            _allowloggerII = true;
        }

        private static void SetVariant(SPVariant variant)
        {
            Instance.variant = variant;
            Instance.Initialize();
        }
        #endregion

        #region Public Members
        public static void SetFeatures(bool allow12Intercepts, bool strataBlasting)
        {
            if (!Instance._allow12Intercepts)
                Instance._allow12Intercepts = allow12Intercepts;

            if (!Instance._strataBlasting)
                Instance._strataBlasting = strataBlasting;
        }

        public static bool PyrotechnicsOnly
        {
            get { return Instance._PyrotechnicsOnly; }
        }

        public static bool LaserSurvey
        {
            get { return Instance._laserSurvey; }
        }

        public static bool UseHorizons
        {
            get { return Instance._UseHorizons; }
        }

        public static bool UseDomains
        {
            get { return Instance._UseDomains; }
        }

        public static bool UseMaterialType
        {
            get { return Instance._UseMaterialType; }
        }

        public static bool UseHoleStates
        {
            get { return Instance._UseHoleStates; }
        }

        public static bool VibrationModel
        {
            get { return Instance._VibrationModel; }
        }

        public static bool OnlineVibration
        {
            get { return Instance._OnlineVibration; }
        }

        public static bool EditVibTemplates
        {
            get { return Instance._EditVibTemplates; }
        }

        public static bool Segregate
        {
            get { return Instance._Segregate; }
        }

        public static bool Viewer
        {
            get { return Instance._Viewer; }
        }

        public static bool AdvDrilling
        {
            get { return Instance._AdvDrilling; }
        }

        public static bool AdvHoleLayout
        {
            get { return Instance._AdvHoleLayout; }
        }

        public static bool AdvLoadingRules
        {
            get { return Instance._AdvLoadingRules; }
        }

        public static bool ProjectCosts
        {
            get { return Instance._ProjectCosts; }
        }

        public static bool UseBML
        {
            get { return Instance._bml; }
        }

        public static bool Allow12Intercepts
        {
            get { return Instance._allow12Intercepts; }
        }

        public static bool BlastSurvey
        {
            get { return Instance._blastsurvey; }
        }

        public static bool AdvBlastSurvey
        {
            get { return Instance._advblastsurvey; }
        }

        public static bool StrataBlasting
        {
            get { return Instance._strataBlasting; }
        }

        public static bool ReportMgr
        {
            get { return Instance._reportMgr; }
        }

        public static bool UseProtection
        {
            get { return Instance._useProtection; }
        }

        public static bool ResourceUpdate
        {
            get { return Instance._resourceUpdate; }
        }

        public static bool UseMSW
        {
            get { return Instance._useMSW; }
        }

        public static bool UseMWD
        {
            get { return Instance._useMWD; }
        }

        public static bool Exceptions
        {
            get { return Instance._exceptions; }
        }

        public static bool AllowTrials
        {
            get { return Instance._allowTrials; }
        }

        public static bool DesignReports
        {
            get
            {
                return Instance._designreports;
            }
        }

        public enum SPVariant
        {
            Shotplus,
            ShotplusI,
            ShotplusPrem,
            ShotplusPro,
            ShotplusViewer,
            BDA,
            ShotplusT,
            ShotplusTPrem,
            ShotplusTPro,
            ShotplusUG,
            ShotplusUGPrem,
            ShotplusUGPro
        };

        public static void Initialize(SPVariant variant)
        {
            SetVariant(variant);
        }

        public static SPVariant Variant
        {
            get
            {
                return Instance.variant;
            }
            set
            {
                SetVariant(value);
            }
        }
        #endregion

        private string GetProductName()
        {
            switch (Variant)
            {
                case (SPVariant.ShotplusPro):
                    return e.vt(23046);
                case (SPVariant.ShotplusPrem):
                    return e.vt(23090);
                case (SPVariant.BDA):
                    return e.vt(23137);
                case (SPVariant.Shotplus):
                case (SPVariant.ShotplusI):
                    return e.vt(23078);
                case (SPVariant.ShotplusT):
                    return e.vt(23158);
                case (SPVariant.ShotplusTPrem):
                    return e.vt(23119);
                case (SPVariant.ShotplusTPro):
                    return e.vt(23461);
                case (SPVariant.ShotplusViewer):
                    return e.vt(23486);
                case (SPVariant.ShotplusUG):
                    return e.vt(23443);
                case (SPVariant.ShotplusUGPrem):
                    return e.vt(23533);
                case (SPVariant.ShotplusUGPro):
                    return e.vt(23492);

                default:
                    return e.vt(23090);
            }
        }

        private string GetProductID()
        {
            AppUtils.TestConfiguration testConfig = AppUtils.AppTestConfiguration;

            if (testConfig == AppUtils.TestConfiguration.Tester2)
            {
                switch (Variant)
                {
                    case (SPVariant.Shotplus):
                    case (SPVariant.ShotplusI):
                        return e.vt(23415);
                    case (SPVariant.ShotplusPro):
                        return e.vt(23421);
                    case (SPVariant.ShotplusPrem):
                        return e.vt(23362);
                    case (SPVariant.ShotplusViewer):
                        return e.vt(23355);

                    default:

                        throw new Exception(e.vt(23298) + Variant.ToString());
                }
            }
            else
            {
                switch (Variant)
                {
                    case (SPVariant.Shotplus):
                    case (SPVariant.ShotplusI):
                        return e.vt(23330);
                    case (SPVariant.ShotplusPro):
                        return e.vt(23347);
                    case (SPVariant.ShotplusPrem):
                        return e.vt(23339);

                    case (SPVariant.ShotplusViewer):
                        return e.vt(23355);

                    default:

                        throw new Exception(e.vt(23298) + Variant.ToString());
                }

            }
        }

        public static bool IsTunnels
        {
            get
            {
                switch (Instance.variant)
                {
                    case (SPVariant.ShotplusT):
                    case (SPVariant.ShotplusTPrem):
                    case (SPVariant.ShotplusTPro):
                        return true;
                }

                return false;
            }
        }

        public static bool T2AdvancedDesign
        {
            get
            {
                return Instance._t2advdesign;
            }
        }

        public static string AppDisplayName
        {
            get
            {
                return Instance.GetProductName();
            }
        }

        public static string ProductID
        {
            get
            {
                return Instance.GetProductID();
            }
        }

        public static bool AllowLoggerII
        {
            get
            {
                return Instance._allowloggerII;
            }
        }

        public static bool IsUnderground
        {
            get
            {
                switch (Instance.variant)
                {
                    case (SPVariant.ShotplusUG):
                    case (SPVariant.ShotplusUGPrem):
                    case (SPVariant.ShotplusUGPro):
                        return true;
                }

                return false;
            }
        }

        private class Nested
        {
            internal static readonly SPFeatures instance = new SPFeatures();
        }
    }
}
