using System;
using System.IO;
using System.Threading;
using System.Security.Principal;
using AspeSdilene;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Collections;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Builds this sink in front of the sink made by the next provider. The next sink is created
	/// first so it can be passed to the constructor.
	/// </summary>
	public class AspeServerSinkProvider: IServerChannelSinkProvider
	{
		private IServerChannelSinkProvider next;

		public AspeServerSinkProvider()
		{
		}

		public AspeServerSinkProvider(System.Collections.IDictionary properties, ICollection providerData)
		{
		}

		public IServerChannelSink CreateSink(IChannelReceiver channel)
		{
			// Create the authentication sink.
			IServerChannelSink nextIsInline = null;
			// With no next provider the sink gets a null next sink, and ProcessMessage then
			// answers every call itself with an empty response.
			if(next != null)
			{
				nextIsInline = next.CreateSink(channel);
			}//if
			return new AspeServerSink(nextIsInline);
		}

		public IServerChannelSinkProvider Next
		{
			get	{return next;}
			set	{next = value;}
		}

		public void GetChannelData(IChannelDataStore channelData){}
	}//AspeServerSinkProvider

	public class AspeServerSink: BaseChannelSinkWithProperties, IServerChannelSink
	{
		private IServerChannelSink _next;

		public AspeServerSink(IServerChannelSink next)
		{
			_next = next;
		}

        public System.IO.Stream GetResponseStream(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers)
		{
			// Returning null leaves it to the caller to create the response stream, so this sink
			// writes nothing of its own.
			return null;
		}//GetResponseStream


        #region ProcessMessage

        public ServerProcessing ProcessMessage(IServerChannelSinkStack sinkStack, IMessage requestMsg, 
            ITransportHeaders requestHeaders, Stream requestStream, out IMessage responseMsg, 
			out ITransportHeaders responseHeaders, out Stream responseStream)
		{
			if(_next != null)
			{//_next je instance AspeServerSinkProvider, viz konfiguracni soubor

				// Extract the logical call context.
				LogicalCallContext callContext = (LogicalCallContext)requestMsg.Properties["__CallContext"];
				GenericIdentity userName = new GenericIdentity("Aspe user");
				// This stays null unless a store and a running spravce for its client are found.
				// The thread principal is then cleared rather than left over from an earlier call
				// on the same thread.
				GenericPrincipal userPrincipal = null;
			
                AspeStorage store = null;
			
                if(callContext != null)
				{
					// hledej ve vstupnim parametru 
					// nazev komunikacni datove obalky, kterou klient predava v message
					// podle tohoto nazvu bude serializovat vraceny objekt!!!
					store = callContext.GetData("ASPE") as AspeStorage;

                    //jestlize je storage z archivu, nastav priznak pro zavolani archivu
                    if (store != null)
                    {
                        // Archiv maps a client guid to a SortedList of object URIs issued below. A
                        // call to one of them raises the flag and takes the store from the AASPE
                        // slot instead, which may be null.
                        if (modulAspeServer.Archiv.Contains(store.ClientGuid)
                            && (modulAspeServer.Archiv[store.ClientGuid] as SortedList).Contains(requestMsg.Properties["__Uri"]))
                        {
                            // This is set before dispatch so the called method sees it, and it is
                            // cleared again after the response is handled.
                            SdileneObjekty.IsArchiv = true;
                            store = callContext.GetData("AASPE") as AspeStorage;
                        }//if
                    }//if

					// vzdy zapis aktualni storage do pameti aplikacni domeny AspeServeru !!!
					if (callContext.GetData("ClientIP") == null)
					{
						// A missing header, or one that is not an IPAddress, is ignored and
						// ClientIP stays unset.
						try
						{
							System.Net.IPAddress IP = (System.Net.IPAddress)requestHeaders["__IPAddress"];
							callContext.SetData("ClientIP", IP);
						}
						catch (Exception)
						{
						}

					}//if

					if(store != null)
					{
						Jadro.modulSpravce spravce = Jadro.modulAspeServer.VratBezicihoSpravce(store.ClientGuid);

						if(spravce != null)
						{
							userPrincipal = spravce.AspeUzivatele.VratAspePrincipalUzivatele(store.Kod, store.ID_firmy);
						}//if
					}//if
				}//if

				//jestlize jsou uzivateli nastaveny reference na komunikacni datovou obalku...

				//nastaveni security contextu na principal vytvoreny na webovsych sluzbach
				Thread.CurrentPrincipal = userPrincipal;

                //dispatch na _next sink, na tom se provede deserializace zasilaneho AspeStorage!!! 
                ServerProcessing ret =
					_next.ProcessMessage(sinkStack, requestMsg, 
					requestHeaders, requestStream, out responseMsg, 
					out responseHeaders, out responseStream);

                //Pokud se jedna o data pro archiv, posle se jako kontext cislo 2, jinak predan bude archivovan pokazde a pokazde ziskam stejnou URI
                if (SdileneObjekty.IsArchiv)
                {
                    //Jedna se o predani objektu dat
                    if (responseMsg.Properties["__Return"] is MarshalByRefObject)
                    {
                        // A returned object that has no URI yet gets "<new guid>_Archiv" and is
                        // recorded under the client guid, so later calls on it match the check
                        // above. Objects that already have a URI are not recorded.
                        MarshalByRefObject mbro = responseMsg.Properties["__Return"] as MarshalByRefObject;

                        //pokud zatim neni vytvoren, vytvor!!!
                        if (RemotingServices.GetObjectUri(mbro) == null)
                        {
                            string objectUri = System.Guid.NewGuid() + "_Archiv";
                            RemotingServices.SetObjectUriForMarshal(mbro, objectUri);

                            //get the actual Uri
                            string dataUri = RemotingServices.GetObjectUri(mbro);

                            //uloz si objektova jmena kvuli contextu
                            if (store != null)
                            {
                                if (!modulAspeServer.Archiv.Contains(store.ClientGuid))
                                {
                                    // The list is created on a client's first archive object. The
                                    // Contains check keeps Add from throwing on later ones.
                                    modulAspeServer.Archiv.Add(store.ClientGuid, new SortedList());
                                }//if

                                (modulAspeServer.Archiv[store.ClientGuid] as SortedList).Add(dataUri, "");
                            }//if
                        }//if
                    }

                    //Pokud predavam objektu v archvu pole, tak musim u kazde polozky nastavit URI
                    if (responseMsg.Properties["__Return"] is Array)
                    {
                        // Arrays are handled element by element in the same way, and elements that
                        // are not MarshalByRefObject are left alone.
                        foreach (object o in responseMsg.Properties["__Return"] as Array)
                        {
                            if (o is MarshalByRefObject)
                            {
                                //Jedna se o predani objektu dat
                                MarshalByRefObject innermbro = o as MarshalByRefObject;

                                //pokud zatim neni vytvoren, vytvor!!!
                                if (RemotingServices.GetObjectUri(innermbro) == null)
                                {
                                    string innerobjectUri = System.Guid.NewGuid() + "_Archiv";
                                    RemotingServices.SetObjectUriForMarshal(innermbro, innerobjectUri);

                                    //get the actual Uri
                                    string innerdataUri = RemotingServices.GetObjectUri(innermbro);

                                    //uloz si objektova jmena kvuli contextu
                                    if (store != null)
                                    {
                                        if (!modulAspeServer.Archiv.Contains(store.ClientGuid))
                                        {
                                            modulAspeServer.Archiv.Add(store.ClientGuid, new SortedList());
                                        }//if

                                        (modulAspeServer.Archiv[store.ClientGuid] as SortedList).Add(innerdataUri, "");
                                    }//if
                                }//if
                            }//if
                        }//foreach
                    }//if
                }//if
                // This is cleared whether or not the call was an archive call, so the flag does
                // not carry over to the next request.
                SdileneObjekty.IsArchiv = false;

				if(responseStream != null && ret == ServerProcessing.Complete)
				{
					//delka vraceneho streamu
					long delkaOdpovedi = responseStream.Length;
				}//if

                // Exceptions returned to the client are only logged, and the result is passed back
                // unchanged.
                if ((responseMsg as ReturnMessage).Exception != null)
                    Tools.Publish((responseMsg as ReturnMessage).Exception, "AspeServer-ClientsExceptions.log");

				return ret;
			}//if
				
			// If it's not working elsewhere, process it here 

			responseMsg = null;
			responseHeaders = null;
			responseStream = null;

			return ServerProcessing.Complete;
		}

        #endregion

        /// <summary>
        /// Vrati cislo jmenneho prostoru z retezce, ktery obsahuje nazev tridy + jmenny prostor
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private string returnNamespace(string s)
        {
            int delka = s.IndexOf(",");

            if (delka > 0)
                return s.Substring(0, delka - 1);
            else
                return "";
        }//returnNamespace

        /// <summary>
        /// This is empty because this sink never pushes itself onto the sink stack, so no
        /// asynchronous response is routed to it.
        /// </summary>
        public void AsyncProcessResponse(IServerResponseChannelSinkStack sinkStack, object state, 
            IMessage msg, ITransportHeaders headers, 
            System.IO.Stream stream)
        {
        }//AsyncProcessResponse

        public IServerChannelSink NextChannelSink
        {
            get {return _next;}
            set {_next = value;}
        }
    }//AspeServerSink
}//AspeServer.Jadro
