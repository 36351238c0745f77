/*
 * Holds compile-time string constants: the product's display name, plus names and contract and
 * product identifiers for the PLIMUS_-prefixed purchase entries.
 */
using System;

namespace TorleRen.WebCommon
{
    public class Consts
    {
        public const String PRODUCT_NAME = "TorleRen Outlook Time Management Addin";
        public const String PLIMUS_PRODUCT_NAME = "Inlook Time Management";
        public const String PLIMUS_PRODUCT_UPGRADE_NAME = "Inlook Time Management Upgrade To Professional";
        /// <summary>
        /// There is one contract identifier for each purchase kind: standard, professional and
        /// upgrade. Because these are const, callers compile the values in.
        /// </summary>
        public const String PLIMUS_CONTRACT_ID_STANDARD = "<standard-contract-id>";
        public const String PLIMUS_CONTRACT_ID_PROFESSIONAL = "<professional-contract-id>";
        public const String PLIMUS_CONTRACT_ID_UPGRADE="<upgrade-contract-id>";
        public const String PLIMUS_PRODUCT_ID = "<product-id>";
    }
}
