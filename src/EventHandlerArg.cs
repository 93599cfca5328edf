public delegate void EventHandlerArg(object obj);
