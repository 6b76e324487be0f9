/*
 * Enum-like class: each constructed member records a name and an integer value and registers
 * itself in static collections shared by all HEnum members. Equality, ordering and casts all go
 * through Value, so members with different names but the same value compare equal. sMembers keeps
 * every instance in creation order for ForEach, while sHashTable maps each value to the first
 * member created with it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Jalrinor.Cs
{
	/// <summary>
	/// 计算机语言中使用枚举(Enumerations)来对情况或程序中的可能性分析而定义的数据组织方式;
	/// C#就提供了枚举的数据结构;
	/// 而LUA只提供了table的数据结构,也可以用table模拟一个enum,但是只有值,没有类型的约束 , 所以,不到万不已,我不会使用enum
	/// 而在C#编写的程序中,如果有些需要调用lua脚本的数据,如果是一个封装好 的库,又不想多一个耦合点则可以使用这个类;
	/// 不需要修改,直接在使用枚举的地方替换为HEnum转换下就可以运行,可以用来替换原先C#的 enum.
	/// </summary>
	public class HEnum : IEquatable<HEnum>, IComparable<HEnum> 
	{
		/// <summary>
		/// Auto-numbering continues from the last value used by either constructor: sCounter starts
		/// at -1, so new HEnum("A") gets 0, new HEnum("B", 10) moves the counter to 10, and a
		/// following new HEnum("C") gets 11.
		/// </summary>
		public HEnum(string name) : this(name, sCounter + 1)
		{
		}

		public HEnum(string name, int value) 
		{
			Name = name;
			Value = value;
			sCounter = value;
			sMembers.Add(this);
			// A repeated value is still added to sMembers, but the table keeps the first member
			// with that value, and explicit int casts return that member.
			if (!sHashTable.ContainsKey(Value)) 
			{
				sHashTable.Add(Value, this);
			}
		}

		public string Name { get; set; }

		public int Value { get; set; }

		public static void ForEach(Action<HEnum> action) 
		{
			foreach (HEnum member in sMembers) 
			{
				action(member);
			}
		}

		private static int sCounter = -1;
		public static Hashtable sHashTable = new Hashtable();
		public static List<HEnum> sMembers = new List<HEnum>(); 

		public int CompareTo(HEnum other) 
		{
			return this.Value.CompareTo(other.Value);
		}

		public override bool Equals(object obj) 
		{
			return (obj is HEnum) && (Value.Equals(((HEnum)obj).Value));
		}

		public bool Equals(HEnum other) 
		{
			return !ReferenceEquals(other, null) && Value.Equals(other.Value);
		}

		public override int GetHashCode() 
		{
			// A member whose name matches the registered member for its value uses the object
			// hash; any other member borrows the registered member's hash, so members that share a
			// value hash alike.
			HEnum enumMemberByValue = (HEnum)sHashTable[Value];
			if (enumMemberByValue.Name == Name) 
			{
				return base.GetHashCode();
			}

			return enumMemberByValue.GetHashCode();
		}

		public override string ToString() 
		{
			return Name.ToString();
		}

		public static bool operator ==(HEnum e1, HEnum e2) 
		{
			// Compares by Value, so two members with different names can be equal; null equals
			// only null.
			if (ReferenceEquals(e1, null) || ReferenceEquals(e2, null)) 
			{
				return ReferenceEquals(e1, e2);
			}
			return (e1.Value == e2.Value);
		}

		public static explicit operator HEnum(int i) 
		{
			if (sHashTable.ContainsKey(i)) 
			{
				return (HEnum)sHashTable[i];
			}

			// An unknown number creates and registers a new member named after it; for example,
			// (HEnum)5 yields a member named "5" and moves the auto counter to 5.
			return new HEnum(i.ToString(), i);
		}

		public static explicit operator int(HEnum e) 
		{
			return e.Value;
		}

		/// <summary>
		/// The ordering operators read Value directly, so unlike == they throw
		/// NullReferenceException when an operand is null.
		/// </summary>
		public static bool operator >(HEnum e1, HEnum e2) 
		{
			return (e1.Value > e2.Value);
		}

		public static bool operator >=(HEnum e1, HEnum e2) 
		{
			return (e1.Value >= e2.Value);
		}
		
		public static bool operator !=(HEnum e1, HEnum e2) 
		{
			return !(e1 == e2);
		}

		public static bool operator <(HEnum e1, HEnum e2) 
		{
			return (e1.Value < e2.Value);
		}

		public static bool operator <=(HEnum e1, HEnum e2) 
		{
			return (e1.Value <= e2.Value);
		}
	}
}
