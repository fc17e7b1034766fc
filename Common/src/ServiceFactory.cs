/*
 * Caches one WCF client channel per service interface, keyed by the interface's type name, and
 * hands it out to callers. CreateInstance opens a channel on first request, or replaces a cached
 * one that is faulted, closing or closed. OpenChannel builds the channel from an endpoint
 * configuration of the same name and hooks its Faulted and Closed events. All cache reads and
 * writes run under the table's SyncRoot lock.
 */
using System;
using System.Collections;
using System.ServiceModel;

namespace Common
{
	public static class ServiceFactory
	{
		private static Hashtable _channels;

		static ServiceFactory()
		{
            _channels = new Hashtable();
		}


		public static I CreateInstance<I>() where I : class
		{
			string name = typeof(I).Name;

			lock (_channels.SyncRoot)
			{
				if (!_channels.ContainsKey(name))
				{
                    _channels.Add(name, OpenChannel<I>());
				}
				else
				{
					// A channel in any of these states cannot carry calls again.
					if ((((IClientChannel)_channels[name]).State == CommunicationState.Faulted ||
						((IClientChannel)_channels[name]).State == CommunicationState.Closed ||
						((IClientChannel)_channels[name]).State == CommunicationState.Closing))
					{

						((IClientChannel)_channels[name]).Abort();
						((IClientChannel)_channels[name]).Close();
                        _channels.Remove(name);

                        _channels.Add(name, OpenChannel<I>());
                        
					}
				}	
				return _channels[name] as I;
			}
		}

		private static I OpenChannel<I>() where I : class
		{
			string name = typeof(I).Name;

            // The interface name doubles as the endpoint configuration name, so IOrderService
            // needs an endpoint named IOrderService.
            ChannelFactory<I> factory = new ChannelFactory<I>(name);
            factory.Open();
			I channel = factory.CreateChannel();
			((IClientChannel)channel).Faulted += ServiceFactory_Faulted;
			// The factory serves this one channel, so it is released when the channel closes.
			((IClientChannel)channel).Closed += (sender, e) => factory.Abort();

			return channel;
		}

		/// <summary>
		/// Aborts the faulted channel, then detaches this handler and drops a cache entry under the
		/// lock.
		/// </summary>
		private static void ServiceFactory_Faulted(object sender, EventArgs e)
		{
			((ICommunicationObject)sender).Abort();
			((ICommunicationObject)sender).Close();

            lock (_channels.SyncRoot)
			{
				((ICommunicationObject)sender).Faulted -= ServiceFactory_Faulted;
                _channels.Remove(sender.GetType().Name);
			}
		}
	}
}
