/*
 * Shared unit-label strings: "mm" for metric and "ft" for imperial.
 */
using System.Data.SqlTypes;
using System.Runtime.ConstrainedExecution;

namespace InfiPoints4RevitContracts;

public static class StringCommon
{
    public const string Unit_Metric = "mm";
    public const string Unit_Imperial = "ft";

}
