/*
 * Holds the package, command-set, top-button and general-options GUIDs as string constants, and
 * parses three of them once into static readonly Guid fields.
 */
using System;

namespace TalraDex.VSSourceIndexing
{
    static class GuidList
    {
        public const string guidVSSourceIndexingPkgString = "2e6e44ee-8651-4646-b1a7-3acb5242e071";
        public const string guidVSSourceIndexingCmdSetString = "65a88446-5ad1-4192-ad57-67a6a4ff4563";
        public const string guidVSSourceIndexingCmdTopButtonString = "281FEB20-29E0-451a-999B-AE38A2DDF675";
        public const string guidOptions_generalString = "F3C45912-AFCB-4bbb-9402-B14BAA679374";

        public static readonly Guid guidVSSourceIndexingCmdSet = new Guid(guidVSSourceIndexingCmdSetString);
        public static readonly Guid guidVSSourceIndexingCmdTopButton = new Guid(guidVSSourceIndexingCmdTopButtonString);
        public static readonly Guid guidOptions_general = new Guid(guidOptions_generalString);
    };
}
