/*
 * Defines a fixed set of course kinds, each with a text value, a label and a demo flag; the
 * private constructors allow no others. get finds an instance by value through LIST, and every
 * shown instance uses its value as its label.
 */
using System;
using System.Collections.Generic;

public class CourseType
{
	public static readonly CourseType COURSE = new CourseType("course", isDemo: false);

	public static readonly CourseType WORDPART = new CourseType("wordpart", isDemo: false);

	public static readonly CourseType TONGTRANS = new CourseType("tongtrans", isDemo: false);

	public static readonly CourseType TONGTRANS_DEMO = new CourseType("tongtrans_demo", isDemo: true);

	public static readonly CourseType SHADOWING = new CourseType("shadowing", isDemo: false);

	public static readonly CourseType TALKSET = new CourseType("talkset", isDemo: false);

	public static readonly CourseType ANDROID_ONLY = new CourseType("android_only", isDemo: false);

	public static readonly CourseType OUTLINK_DEMO = new CourseType("outlink_demo", isDemo: true);

	public static readonly CourseType NORMAL_DEMO = new CourseType("normal_demo", isDemo: true);

	public static readonly CourseType SPECIAL_DEMO = new CourseType("special_demo", isDemo: true);

	public static readonly CourseType INI = new CourseType("ini", isDemo: true);

	public static readonly CourseType ACTUAL_TEST = new CourseType("actual_test", isDemo: false);

	public static readonly CourseType LOGIN = new CourseType("login", isDemo: false);

	public static readonly CourseType PURCHASE = new CourseType("purchase", isDemo: false);

	/// <summary>
	/// get scans this list in order and returns the first value match, so a kind must be listed
	/// here to be found.
	/// </summary>
	public static List<CourseType> LIST = new List<CourseType>
	{
		COURSE,
		WORDPART,
		TONGTRANS,
		TONGTRANS_DEMO,
		SHADOWING,
		TALKSET,
		ANDROID_ONLY,
		OUTLINK_DEMO,
		NORMAL_DEMO,
		SPECIAL_DEMO,
		INI,
		ACTUAL_TEST,
		LOGIN,
		PURCHASE
	};

	private string value;

	private string label;

	private bool isDemo;

	/// <summary>
	/// The one-argument form makes the label equal to the value.
	/// </summary>
	private CourseType(string value, bool isDemo)
		: this(value, value, isDemo)
	{
	}

	private CourseType(string value, string label, bool isDemo)
	{
		this.value = value;
		this.label = label;
		this.isDemo = isDemo;
	}

	public string getValue()
	{
		return value;
	}

	public string getLabel()
	{
		return label;
	}

	public bool IsDemo()
	{
		return isDemo;
	}

	public bool equals(string value)
	{
		// Two nulls count as equal, but every shown instance has a value, so get(null) still
		// returns null.
		if (this.value == null && value == null)
		{
			return true;
		}
		if (this.value != null && this.value.Equals(value))
		{
			return true;
		}
		return false;
	}

	public static CourseType get(string value)
	{
		using (List<CourseType>.Enumerator enumerator = LIST.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				CourseType current = enumerator.Current;
				if (current.equals(value))
				{
					return current;
				}
			}
		}
		// Unknown values give null; the static getLabel turns that into "-".
		return null;
	}

	public static string getLabel(string value)
	{
		CourseType courseType = get(value);
		if (courseType != null)
		{
			return courseType.getLabel();
		}
		return "-";
	}

	/// <summary>
	/// Compares by value; these lowercase equals methods do not override object.Equals, so
	/// collections and == still use reference equality.
	/// </summary>
	public bool equals(CourseType obj)
	{
		if (obj != null)
		{
			return getValue().Equals(obj.getValue());
		}
		return false;
	}

	public override string ToString()
	{
		// Gives the raw value, e.g. "talkset".
		return value;
	}
}
