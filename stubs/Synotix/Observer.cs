// Stand-in for the maker's framework library (Synotix): the observer types that the program calls.
using System.Collections;
using System.Collections.Generic;

namespace Synotix
{
	/// <summary>
	/// Message types; each is one bit, so that a verbosity mask can combine them.
	/// </summary>
	public enum MsgEnum
	{
		Exit = 1,
		Warning = 2,
		Error = 4,
		Display = 8,
		Info = 16,
		Process = 32,
		Information = 64,
		DATA = 128,
		IBPSTATEEVENT = 256,
		error = Error,
		info = Info,
		syntaxError = Error
	}

	/// <summary>
	/// Receives the messages of the publishers it is attached to.
	/// </summary>
	public interface IObserverSubscriber
	{
		void Notify(ObservedMessage msg);
	}

	/// <summary>
	/// Keeps its subscribers and hands each published message to all of them.
	/// </summary>
	public class ObserverPublisher
	{
		private List<IObserverSubscriber> subscribers = new List<IObserverSubscriber>();

		public void Attach(IObserverSubscriber subscriber)
		{
			if(!subscribers.Contains(subscriber)) { subscribers.Add(subscriber); }
		}

		public void Detach(IObserverSubscriber subscriber)
		{
			subscribers.Remove(subscriber);
		}

		public void Publish(ObservedMessage msg)
		{
			foreach(IObserverSubscriber subscriber in subscribers.ToArray())
			{
				subscriber.Notify(msg);
			}
		}
	}

	/// <summary>
	/// String-keyed values carried by a message.
	/// </summary>
	public class DataContainer : Dictionary<string, object>
	{
	}

	/// <summary>
	/// A message of a publisher; the setters publish it to the publisher's subscribers.
	/// </summary>
	public class ObservedMessage
	{
		public MsgEnum type = MsgEnum.Info;
		public int code;
		public string msg = "";
		public DataContainer dataContainer = new DataContainer();
		private ObserverPublisher publisher;

		public ObservedMessage(ObserverPublisher publisher)
		{
			this.publisher = publisher;
		}

		public ObservedMessage(ObserverPublisher publisher, int code) : this(publisher)
		{
			this.code = code;
		}

		public ObservedMessage(ObserverPublisher publisher, string msg) : this(publisher)
		{
			this.msg = msg;
		}

		public ObserverPublisher Publisher
		{
			get { return publisher; }
		}

		public void setMsg(string msg)
		{
			this.msg = msg;
			publisher.Publish(this);
		}

		public void setMsg(string msg, int code)
		{
			this.code = code;
			setMsg(msg);
		}

		public void setDCValue(string key, object value)
		{
			dataContainer[key] = value;
			publisher.Publish(this);
		}
	}
}
