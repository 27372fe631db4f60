/*
 * Static helpers that convert speeds, distances and times between units, pick unit labels for
 * metric or imperial, and format durations as short text. The distance and label helpers return 0
 * or an empty string for a UnitSystem other than Metric or Imperial. GetCurrencyCodeFormat also
 * rewrites the shared static culture field each time it runs.
 */
namespace BrireVio.Utils {
	using System.Globalization;
	using UnityEngine;

	public static class Conversor {
		private static CultureInfo ci;
		private const string KEY_EUR_SYMBOL = "€";
		private const string KEY_USD_SYMBOL = "$";
		private const string KEY_EUR_ISO = "EUR";
		private const string KEY_USD_ISO = "USD";

		/// <summary>
		/// Converteix de mètres per segons a quilometres per hora
		/// </summary>
		public static float FromMSToKmH( float ms ) {
			// One m/s is 3600 m per hour, or 3.6 km/h, so 10 m/s gives 36 km/h.
			return ms * 3.6f;
		}
		/// <summary>
		/// Converteix de m/s a mph
		/// </summary>
		public static float FromMSToMPH( float ms ) {
			// Multiplying by 2.23694 gives miles per hour, so 10 m/s gives about 22.37 mph.
			return ms * 2.23694f;
		}
		/// <summary>
		/// Converteix de km/h a m/s
		/// </summary>
		public static float FromKMHToMs( float kmh ) {
			// 0.2777778 is 1/3.6, the inverse of FromMSToKmH, so 36 km/h gives 10 m/s.
			return kmh * 0.2777778f;
		}
		/// <summary>
		/// Converteix de metres a quilometres
		/// </summary>
		public static float FromMToKm( float m ) {
			return m / 1000;
		}

		public static float FromMetersToMiles( float meters ) {
			// 0.0006213712 miles per metre, so 1609.344 m gives about 1 mile.
			return (meters * 0.0006213712f);
		}

		/// <summary>
		/// Converteix de hores a segons
		/// </summary>
		public static int FromHoursToSeg( int h ) {
			return h * 3600;
		}

		public static int FromHoursToMin( int h ) {
			return h * 60;
		}
		/// <summary>
		/// Converteix de segons a hores
		/// </summary>
		public static float FromSegToHours( float seg ) {
			return seg / 3600;
		}
		/// <summary>
		/// Converteix de segons a minuts
		/// </summary>
		public static float FromSegToMins( float seg ) {
			return seg / 60;
		}
		public static float FromMsToSeg( int ms ) {
			// Dividing by 1000f keeps the fraction, so 1500 ms gives 1.5 s rather than an integer
			// 1.
			return ms / 1000f;
		}
		public static float FromMinutesToSeconds( float minutes ) {
			return minutes * 60;
		}
		public static float FromMinutesToHours( float minutes ) {
			return minutes / 60;
		}
		public static float CalculatePercent( float percent, float value ) {
			// Takes percent of value, so CalculatePercent(25, 80) gives 20.
			return (percent / 100) * value;
		}
		public static float FromSecondsToMinutes( float seconds ) {
			return seconds / 60;
		}

		/// <summary>
		/// Metric returns kilometres and Imperial returns miles; any other system leaves the result
		/// at 0.
		/// </summary>
		public static float FromMettersTotUnit(UnitSystem system, float distance) {
			float converterdDist = 0;
			switch (system) {
				case UnitSystem.Metric:
					converterdDist = BrireVio.Utils.Conversor.FromMToKm(distance);
					break;
				case UnitSystem.Imperial:
					converterdDist = BrireVio.Utils.Conversor.FromMetersToMiles(distance);
					break;
				default:
					break;
			}
			return converterdDist;
		}

			public static string GetCurrencyCodeFormat( string currencyCode ) {
			if ( currencyCode == KEY_EUR_ISO ) {
				// The culture is cloned because cultures returned by GetCultureInfo are read-only,
				// and setting the currency symbol on them would throw.
				ci = ( CultureInfo )CultureInfo.GetCultureInfo( "de-DE" ).Clone();
			} else {
				ci = ( CultureInfo )CultureInfo.GetCultureInfo( "en-US" ).Clone();
			}
			// The symbol becomes the ISO code itself, and the method always returns the standard
			// currency specifier "C"; the adjusted culture stays in the private field.
			ci.NumberFormat.CurrencySymbol = currencyCode;
			return "C";
		}

		/// <summary>
		/// These labels match FromMettersTotUnit: Km for metric and Mi for imperial.
		/// </summary>
		public static string GetDistanceUnitBySystem( UnitSystem system ) {
			string distanceUnit = string.Empty;
			switch ( system ) {
				case UnitSystem.Metric:
					distanceUnit = "Km";
					break;
				case UnitSystem.Imperial:
					distanceUnit = "Mi";
					break;
				default:
					break;
			}
			return distanceUnit;
		}

		public static string GetSpeedUnitBySystem( UnitSystem system ) {
			string distanceUnit = string.Empty;
			switch ( system ) {
				case UnitSystem.Metric:
					distanceUnit = "Km/H";
					break;
				case UnitSystem.Imperial:
					distanceUnit = "Mp/H";
					break;
				default:
					break;
			}
			return distanceUnit;
		}
		/// <summary>
		/// Gets numeric format a string in 3 formats , '0,000' , '0.000' or '0000'
		/// </summary>
		public static string GetNumericFormat( int num ) {
			// Standard "N" specifier with the digit count, so 2 gives "N2", and 1234.5 formats as
			// 1,234.50 in an en-US culture.
			return "N" + num;
		}

		public static string GetTimerHourMinutesFormat( float seconds ) {
			int h = Mathf.FloorToInt( seconds / 3600F );
			int m = Mathf.FloorToInt( ( seconds / 60F ) % 60F );

			// Shows only minutes below an hour and only hours from an hour up, so 125 s gives 02M
			// while 3725 s gives 01H.
			if ( h == 0 ) {
				return ( string.Format( "{0:00}M", m ) );
			} else {
				return ( string.Format( "{0:00}H", h ) );
			}

		}
		public static string GetTimerHourMinutesSecondsFormat( float seconds ) {
			int h = Mathf.FloorToInt(seconds / 3600F);
			int m = Mathf.FloorToInt( (seconds / 60F) % 60F );
			int s = Mathf.FloorToInt( seconds % 60F );

			if ( h == 0 ) {
				return (string.Format("{0:00}M {1:00}s",m,s));
			} 
			else {
				// From an hour up the seconds are dropped, so 3725 s gives 01:02M, with minutes
				// taken modulo 60.
				return (string.Format( "{0:00}:{1:00}M", h, m ) );
			}
			
		}

		public static string GetTimerMinutesSecondsMilisecondsFormat( float seconds ) {
			int m = Mathf.FloorToInt( seconds / 60F );
			int s = Mathf.FloorToInt( seconds % 60F );
			// The fractional second times 1000 is truncated and not padded, so 65.25 s gives 01m
			// 05s 250ms.
			int ms = ( int )( ( seconds - Mathf.FloorToInt( seconds ) ) * 1000 );
			return ( string.Format( "{0:00}m {1:00}s {2}ms", m, s, ms ) );
		}

		public static string GetTimerHourMinutesSecondsFormatVariant( float seconds ) {
			int h = Mathf.FloorToInt( seconds / 3600F );
			int m = Mathf.FloorToInt( ( seconds / 60F ) % 60F );
			int s = Mathf.FloorToInt( seconds % 60F );

			if ( h == 0 ) {
				return ( string.Format( "{0:00}M {1:00}s", m, s ) );
			} else {
				return ( string.Format( "{0:00}H {1:00}M", h, m ) );
			}

		}

		public static string GetTimerMinutesSecondsFormat( float seconds ) {
			int m = Mathf.FloorToInt( seconds / 60F );
			int s = Mathf.FloorToInt( seconds % 60F );

			// Minutes are not capped at 60 here, so 3725 s gives 62M:05s.
			return ( string.Format( "{0:00}M:{1:00}s", m, s ) );
		}

		public static string GetTimerSecondsMilisecondsFormat( float seconds ) {
			// Minutes are dropped and only seconds within the minute remain, so 65.25 s shows 05s
			// 250ms.
			int s = Mathf.FloorToInt( seconds % 60F );
			int ms = ( int )( ( seconds - Mathf.FloorToInt( seconds ) ) * 1000 );
			return ( string.Format( "{0:00}s {1}ms", s, ms ) );
		}

		public static string SplitNumbersFromString( string name ) {
			return name;
		}

		public static float SmoothStep( float start, float end, float t ) {
			// Scale, bias and saturate x to 0..1 range
			t = Mathf.Clamp01( t );
			// Evaluate polynomial
			t = t * t * ( 3 - 2 * t );
			// This is a linear blend using the eased t: t = 0.5 stays 0.5, giving 5 between 0 and
			// 10, while t = 0.25 becomes 0.15625.
			float v = start * ( 1.0f - t ) + end * t;
			return v;
		}
	}
}
