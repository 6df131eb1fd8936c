using System;
using System.Collections;

namespace Synotix.InkscapeBatch
{
	/// <summary>
	/// Used in order to stack individual loops
	/// </summary>
	public class LoopStack : ObserverPublisher
	{
		private ObservedMessage msg;
		private Stack loopStack = new Stack(10);
	
		public LoopStack()
		{
			// register this class as a publisher
			msg = new ObservedMessage(this);
		}
		
		/// <summary>
		/// The new loop becomes the innermost one; cnt is the remaining passes and rows the number
		/// of commands in the body.
		/// </summary>
		public Loop newLoop(int cnt, int rows)
		{
			Loop loop = new Loop();
			loop.cnt = cnt;			// Number of loops to perform
			loop.rows = rows;  		// Number of commands within the loop 
			loopStack.Push(loop);			
			return loop;		
		}
			
		/// <summary>
		/// True while at least one loop is open, including nested loops.
		/// </summary>
		public bool inLoop()
		{
			if(loopStack.Count == 0)
				return false;
			else
				return true;
		}
		
		public Loop getLoop()
		{
			if(loopStack.Count == 0)
				return null;
			else
				return (Loop)loopStack.Peek();
		}
		
		/// <summary>
		/// Peek throws on an empty stack, so this must only be called while inLoop() is true.
		/// </summary>
		public void nextPos()
		{
			Loop loop = (Loop)loopStack.Peek();
			loop.pos += 1;
		}
		
		// Handle updating the command index and inform observers
		// that a loop has been terminated
		public int getCommandIndex(int commandIndex)
		{	

			// If we are not in a loop, do nothing
			if(loopStack.Count == 0)
				return commandIndex;
			
			// Get the current loop
			Loop loop = (Loop)loopStack.Peek();
			// Loops with cnt or rows of zero skip the rewind and are popped at once below.
			if(loop.cnt>0 && loop.rows>0 && loop.pos>=loop.rows)
			{
				// go to the next loop
				loop.cnt -=1;
				loop.pos = 0;
				loop.index += 1;
				// On the last pass the index is not rewound, so execution continues after the
				// body.
				if(loop.cnt > 0)
				    commandIndex -=loop.rows;	
			}
			
			if(loop.cnt==0) {
				loopStack.Pop();
    			String info = String.Format(Resources.Language.loopFromLineClosed, commandIndex - loop.rows + 1);
    			setMsg(info, MsgEnum.info);
    			
    			// In order to show that the next loop has been processed to the user
    			if(inLoop())
    			{
					commandIndex -= loop.rows;
					// The outer loop also counts the finished inner body, so its own end condition
					// is checked again through recursion.
					return getCommandIndex(commandIndex);
    			}
			}
			
			return commandIndex;
		}
		
		
		private void setMsg(String msg, MsgEnum msgEnum)
		{
			this.msg.type = msgEnum;
			this.msg.setMsg(msg, 0);				
		}
		

	}
} 
