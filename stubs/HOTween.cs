// Small working replacement for the HOTween tween library: To() moves a Vector3 property of its
// target, found by reflection, over scaled game time. The engine stand-in steps the tweens each frame.
using System.Collections.Generic;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween {

	public enum EaseType { Linear }

	public static class HOTween {
		internal static List<Tweener> tweens = new List<Tweener>();

		public static Tweener To(object target, float duration, string propertyName, Vector3 endValue, bool isRelative){
			return To(target, duration, propertyName, endValue, isRelative, EaseType.Linear, 0f);
		}
		/// <summary>
		/// The ease type is ignored and every tween moves linearly, unlike HOTween, which applies
		/// the chosen ease.
		/// </summary>
		public static Tweener To(object target, float duration, string propertyName, Vector3 endValue, bool isRelative, EaseType easeType, float delay){
			Tweener t = new Tweener(target, propertyName, endValue, isRelative, Time.time + delay, duration);
			tweens.Add(t);
			return t;
		}
		internal static void step(){
			foreach(Tweener t in tweens.ToArray()){
				if(t.step()){
					tweens.Remove(t);
				}
			}
		}
	}
}

namespace Holoville.HOTween.Core {

	public class Tweener {
		object target;
		System.Reflection.PropertyInfo property;
		Vector3 endValue;
		bool isRelative;
		float begin;
		float duration;
		bool started;
		Vector3 from;
		Vector3 to;

		public Tweener(object target, string propertyName, Vector3 endValue, bool isRelative, float begin, float duration){
			this.target = target;
			property = target.GetType().GetProperty(propertyName);
			this.endValue = endValue;
			this.isRelative = isRelative;
			this.begin = begin;
			this.duration = duration;
		}

		internal bool step(){
			if(Time.time < begin){
				return false;
			}
			if(!started){
				started = true;
				from = (Vector3)property.GetValue(target);
				to = isRelative ? from + endValue : endValue;
			}
			bool done = Time.time >= begin + duration;
			property.SetValue(target, done ? to : from + (to - from) * ((Time.time - begin) / duration));
			return done;
		}
	}
}
