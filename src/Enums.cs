using System.Linq;

namespace MPMileage
{
    // source of the data
    internal enum DataSourceEnum
    {
        /// <summary>
        /// Unknown comes first so that the default value of this enum is Unknown rather than a real
        /// source.
        /// </summary>
        Unknown,
        ExcelXLS,
        ExcelXLSX,
        AccessMDB,
        AccessACCDB,
        ODBC,
        ODBCFile,
        ODBCSystem
    }

    // Mode of calculation from origin to destination
    internal enum RouteTypeEnum
    {
        geoSegmentQuickest,
        geoSegmentShortest,
        geoSegmentPreferred,
        geoSegmentStraight
    }

    // Units to use when reporting distance
    internal enum DistanceUnitsEnum
    {
        geoMiles,
        geoKm
    }

    // Units to use for fuel consumption
    internal enum FuelConsumptionUnitsEnum
    {
        /// <summary>
        /// Values start at 1, so a default or zero value of this enum matches no named member and
        /// needs handling wherever it is read.
        /// </summary>
        geoLitersPer100Kilometers = 1,
        geoLitersPer10Kilometers = 2,
        geoMilesPerGallonUS = 3,
        geoMilesPerGallonUK = 4
    }

    // Units to use for driving cost
    internal enum DrivingCostUnitsEnum
    {
        geoCostBasedOnDistance,
        geoCostBasedOnLiters,
        geoCostBasedOnUSGallons,
        geoCostBasedOnUKGallons
    }

    // Units to use for driving time
    internal enum TimeUnitsEnum
    {
        Minutes,
        Hours
    }

    // RowSelectionModeEnum controls if we calculate rows based on if each ones RowCheck column value
    // ie. its not checked, its checked or were checking them all
    internal enum RowSelectionModeEnum
    {
        CalculateAll,
        /// <summary>
        /// CalculateSpecific uses only rows whose RowCheck is checked, and CalculateAllBut uses
        /// only the unchecked ones.
        /// </summary>
        CalculateSpecific,
        CalculateAllBut
    }
}
