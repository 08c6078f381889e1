/*
 * Returns length random decimal digits from a new Random, optionally sleeping ten milliseconds
 * first; zero length returns empty.
 */
using System;

using System.Threading;

namespace LorvaTix.Tools 
{
	public class RandomHelper 
	{
		public string GetRandomNumber(int length, bool sleep = false)
		{
			if (sleep)
			{
				Thread.Sleep(10);
			}
			string result = string.Empty;

			var rd = new Random();

			for (int i = 0; i < length; i++)
			{
				result += rd.Next(10).ToString();
			}
			return result;
		}
	}
}
