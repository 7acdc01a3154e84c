using System;

namespace Contracts.DTO
{
	/// <summary>
	/// Описание выполняемой задачи
	/// </summary>
	[Serializable]
	public class DtoTask
	{
		/// <summary>
		/// Алиас
		/// </summary>
		public long Id { get; private set; }

		/// <summary>
		/// Имя юзера выполняющего задачу
		/// </summary>
		public string UserName { get; private set; }

		/// <summary>
		/// Статус
		/// </summary>
		public TaskStatus Status { get; private set; }

		/// <summary>
		/// Результат работы
		/// </summary>
		public TaskAsyncResult Result { get; private set; }

		/// <summary>
		/// В случае, если во время выполнения произошла критическая ошибка,
		/// она заносится в эту переменную
		/// </summary>
		public string Error { get; private set; }

		/// <summary>
		/// All state is set once here; the private setters make instances immutable to callers.
		/// </summary>
		public DtoTask(long id, string userName, TaskStatus status, TaskAsyncResult result, string error)
		{
			Id = id;
			UserName = userName;
			Status = status;
			Result = result;
			Error = error;
		}
	}
}
