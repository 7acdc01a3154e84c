using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Contracts.Utils;

namespace Contracts.DTO
{
	/// <summary>
	/// Progress holder for a background task; results are appended under a lock and listeners are
	/// notified as each arrives.
	/// </summary>
	[Serializable]
	public class TaskAsyncResult
	{
		/// <summary>
		/// Процент выполнения (от 0 до 1)
		/// </summary>
		public double Percent { get; set; }

		public string AbortedByUsername { get; set; }

		/// <summary>
		/// Результат повторяет собой результат выполнения асинхронной операции, т.е. 
		/// future.Result.
		/// Поле доступно только после окончания операции, а при операции, 
		/// которая не была окончена это фактически прерванная операция (aborted)
		/// </summary>
		public object FinalResult { get; set; }

		/// <summary>
		/// Информация о прогрессе выполнения операции
		/// </summary>
		public IProgress Progress { get; set; }

		/// <summary>
		/// В случае, если во время выполнения произошла критическая ошибка,
		/// она заносится в эту переменную
		/// </summary>
		public string Error { get; set; }

		/// <summary>
		/// Коллекция результов
		/// </summary>
		private readonly List<object> results = new List<object>();

		/// <summary>
		/// Storing event delegate
		/// </summary>
		private Action<object> adj;

		/// <summary>
		/// Added in update async task calling, for asyncTask of type AsyncTaskResum
		/// </summary>
		public virtual void AddResult<T>(T result, double percent)
		{
			// The listener is invoked while the lock is held, so a handler that reads Results on
			// another thread waits, and a slow handler delays other writers.
			lock (results)
			{
				results.Add(result);
				Percent = percent;

				if (adj != null)
				{
					adj(result);
				}
			}
		}

		public void AddResult<T>(T result)
		{
			// Adding without a percent resets Percent to 0.
			AddResult(result, 0);
		}

		/// <summary>
		/// Subscription is not synchronized with AddResult; add and remove are plain delegate
		/// combines.
		/// </summary>
		public event Action<object> ResultAdded
		{
			add { adj += value; }
			remove { adj -= value; }
		}

		/// <summary>
		/// A copy of the list is taken under the lock and wrapped, so the returned view does not
		/// change after the lock is released.
		/// </summary>
		public ReadOnlyCollection<object> Results
		{
			get
			{
				ReadOnlyCollection<object> result;

				lock (results)
				{
					result = new List<object>(results).AsReadOnly();
				}

				return result;
			}
		}
	}
}
