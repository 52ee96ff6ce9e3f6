/*
 * Sends HTTP requests through Unity's WWW on a single-use GameObject made by CreateRequest. Get
 * and both POST overloads end in the full POST, which starts a coroutine that waits, hands a
 * PurchaseInfo to the callback, then destroys the GameObject.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
public class HTTPRequest : MonoBehaviour {
	public bool TEST;
	public Action FailAction;
	
	public WWW Get(string url, Action<PurchaseInfo> Callback = null){
		return POST (url, null, null, Callback);
	}
	
	public WWW POST(string url, byte[] data, Action<PurchaseInfo> Callback = null){
		return POST (url, data, null, Callback);
	}
	public WWW POST(string url,byte[] data,Dictionary<string,string> head,Action<PurchaseInfo> Callback = null){
		WWW w = null;
		if (data != null) {
			if (head != null) {
				w = new WWW (url, data, head);
			} else {
				w = new WWW (url, data);
			}
		} else {
			w = new WWW (url);
		}
		// With TEST set, no coroutine runs, so no callback fires and the GameObject stays alive.
		if (!TEST) {
			StartCoroutine (WaitForRequset (w, Callback));
		}
		return w;
	}
	private StatusCode ParseStatusCode(string statusLine){
		// Takes the second space-separated token, so "HTTP/1.1 404 Not Found" gives 404, which
		// maps to ClientError.
		int code = int.Parse (statusLine.Split (new char[]{ ' ' }, StringSplitOptions.None) [1]);
		if (code >= 500) {
			return StatusCode.ServerError;
		}
		if (code >= 400) {
			return StatusCode.ClientError;
		}
		return StatusCode.OK;
	}
	public IEnumerator WaitForRequset(WWW www, Action<PurchaseInfo> Callback = null) {
		float timeCount = 0f;
		bool timeout = false;
		while(!www.isDone)
		{
			// Frame deltas add up in seconds, so with TIME_OUT 10 the wait stops on the first
			// frame after more than 10 seconds.
			if (timeCount > TIME_OUT) {
				timeout = true;
				break;
			}
			timeCount += Time.deltaTime;
			yield return null;
		}
		PurchaseInfo response=null;
		if (!timeout && www.error == null) {
			response = new PurchaseInfo(StatusCode.OK, www.text);
		} else {
			response = new PurchaseInfo(StatusCode.ClientError, www.error);
		}
		if (Callback != null) {
			Callback (response);
		}
		Destroy (gameObject);
	}
	public static HTTPRequest CreateRequest(){
		return new GameObject ("HTTPRequest").AddComponent<HTTPRequest>();
	}
	public int TIME_OUT = 10;
}
