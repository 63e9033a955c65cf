/*
 * Event payload for ad callbacks; param carries the placement tag back to subscribers.
 */
using System;
using SDK.Api;
using UnityEngine;

namespace SDK.Api
{
	public class AdListenerEventAgr : EventArgs
	{
		public string adsType {get; set;}
		public string param {get; set;}
		public string error {get; set;}
	}
}
