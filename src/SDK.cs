/*
 * Declares delegate types for the SDK's event callbacks, such as login, login cancel, payment, key
 * registration, share and logout. Each one takes a single string named jsonParam and returns
 * nothing, so one handler shape fits all of them.
 */
using System;
using UnityEngine;

#pragma warning disable 0414 // disable unused
//============================================================================
// define define
//============================================================================
public delegate void SDKGF_OnLoginCallback(String jsonParam);
public delegate void SDKGF_OnLoginCancelCallback(String jsonParam);
public delegate void SDKGF_OnGooglePaymentCallback(String jsonParam);
public delegate void SDKGF_OnMycardCallback(String jsonParam);
public delegate void SDKGF_OnRegistCdkeyCallback(String jsonParam);
public delegate void SDKGF_OnFbshareCallback(String jsonParam);
public delegate void SDKGF_OnLogoutCallback(String jsonParam);
