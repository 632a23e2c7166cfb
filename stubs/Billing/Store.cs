// Plain stand-in for the app store's billing service, as the game's purchase manager (Purchaser) uses it:
// products are registered at initialization; a purchase or a restore is answered a second later, as the
// store's dialog would. A purchase is unpaid unless a test's own call (Pay) allowed it; a paid product stays
// owned by the account and a restore answers the owned ones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Billing {
	public static class Store {
		static readonly HashSet<string> products = new HashSet<string>();
		static readonly HashSet<string> owned = new HashSet<string>();
		static int paymentsAllowed;

		public static void Initialize(string[] productIds, Action<bool> done) {
			products.UnionWith(productIds);
			done(true);
		}

		public static void Buy(string productId, Action<bool> paid) {
			bool pays = products.Contains(productId) && paymentsAllowed > 0;
			if (pays) {
				paymentsAllowed--;
				owned.Add(productId);
			}
			Answer(() => paid(pays));
		}

		public static void Restore(Action<string[]> ownedProducts) {
			string[] answer = owned.ToArray();
			Answer(() => ownedProducts(answer));
		}

		// A test's own call: the next purchase of a registered product is paid.
		public static void Pay() {
			paymentsAllowed++;
		}

		// Forgets the products, what the account owns and the payments allowed.
		public static void Reset() {
			products.Clear();
			owned.Clear();
			paymentsAllowed = 0;
		}

		static void Answer(Action answer) {
			new GameObject("Store dialog").AddComponent<Dialog>().answer = answer;
		}

		class Dialog : MonoBehaviour {
			public Action answer;

			IEnumerator Start() {
				yield return new WaitForSeconds(1f);
				answer();
				Destroy(gameObject);
			}
		}
	}
}
