/*
 * Converts between an int and a list of 0/1 digits stored least significant digit first.
 */
using System;
using System.Collections;

namespace By2
{
	public class TransformerBy2
	{
		int order;
		public TransformerBy2(int key)
		{
			order = key;
		}

		/// <summary>
		/// Returns the binary digit count, the smallest n with key &lt; 2^n: 5 gives 3, and 0 gives
		/// 0.
		/// </summary>
		int GetPow(int key)
		{
			int order = 0;
			for(;;order++)
				if(key < (int)Math.Pow(2, order)) return order;
		}
		public void To2Go(int valKey, ref ArrayList arrList)
		{
			// получаем разрядность двоичного эквивалента числа
			int order = this.GetPow(valKey);
			for(int i = 0; i < order; i++) arrList.Insert(i, 0);
			int powNum;
			// начинаем заполнять arrList[order] начиная с MSB
			for(;;)
			{
				// For 5, the list starts as [0,0,0]; 8 is skipped, then 4 and 1 set indexes 2 and
				// 0, giving [1,0,1].
				powNum = (int)Math.Pow(2, order);
				if(valKey >= powNum)
				{
					arrList[order] = 1;
					valKey -= powNum;
					order--;
				}
				else order--;
				if(order < 0) return;
			}
		}
		public int From2Go(ArrayList arrList, int size)
		{
			int val = 0;
			for(int i = 0; i < size; i++)
				val += (int)arrList[i]*(int)Math.Pow(2, i);
			return val;
		}
	}
}
