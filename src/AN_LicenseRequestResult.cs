/*
 * Lists the outcomes a license check can report: licensed, retry, not licensed, or one of several
 * named error cases.
 */
using UnityEngine;

//http://developer.android.com/google/play/licensing/adding-licensing.html#resp-codes

/// <summary>
/// Google License request result
/// </summary>
public enum AN_LicenseRequestResult {
	RESULT_LICENSED,
	RESULT_RETRY,
	RESULT_NOT_LICENSED,
	ERROR_CHECK_IN_PROGRESS,
	ERROR_INVALID_PACKAGE_NAME,
	ERROR_INVALID_PUBLIC_KEY,
	ERROR_MISSING_PERMISSION,
	ERROR_NON_MATCHING_UID,
	ERROR_NOT_MARKET_MANAGED,
	ERROR_UNKNOWN
}
