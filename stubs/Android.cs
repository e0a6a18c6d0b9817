// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and the game's Android
// activity com.games.apps.main.MainPanelActivity behind it: ads, Google sign-in and leaderboards, the
// plus-one button, share and exit. It prints each call with its arguments and reaches no device or
// service. isLogin answers false until onSignInButtonClicked has been called; exit_Activity leaves.
using System;

namespace UnityEngine {

	public class AndroidJavaObject : IDisposable {
		public static bool isSignedIn;
		public static bool hasExited;

		public void Call(string methodName, params object[] args){
			Console.WriteLine("Android: " + methodName + "(" + string.Join(", ", args) + ")");
			if (methodName == "onSignInButtonClicked") {
				isSignedIn = true;
			}
			if (methodName == "exit_Activity") {
				hasExited = true;
			}
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args){
			Call(methodName, args);
			return methodName == "isLogin" ? (ReturnType)(object)isSignedIn : default(ReturnType);
		}

		public void Dispose(){
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className){
		}

		public FieldType GetStatic<FieldType>(string fieldName){
			return (FieldType)(object)new AndroidJavaObject();
		}
	}
}
