/*
 * Base for service clients that turn a list of responses into either success or a thrown
 * exception. Success means the first entry's StatusCode is "200"; failures carry status messages
 * into an exception built by reflection.
 */
using System;
using System.Collections.Generic;
using Core.Exceptions;

namespace Core.Base
{
    public class ServiceAgent
    {
        /// <summary>
        /// Only the first entry decides; an empty list throws ArgumentOutOfRangeException.
        /// </summary>
        protected bool VerifyWebResponse(List<Response> responseList)
        {
            if (!responseList[0].StatusCode.Equals("200"))
            {
                return false;
            }
            return true;
        }

        string GetMessegeFromErrorCode(List<Response> responseList, string errorCode)
        {
            foreach (Response response in responseList)
            {
                if (response.StatusCode.Equals(errorCode))
                {
                    return response.StatusMessage;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// T needs a public constructor taking one string, besides the parameterless one that new()
        /// demands.
        /// </summary>
        T GetException<T>(string message) where T : Exception, new()
        {
            return (T)Activator.CreateInstance(typeof(T), new object[] { message });
        }

        protected void ValidateResponse(List<Response> responseList)
        {
            string operationFailedMessage = "";
            if(!responseList[0].StatusCode.Equals("200"))
            {
                foreach (var response in responseList)
                {
                    // Each message gets a leading space, so "A" and "B" give " A B".
                    operationFailedMessage = operationFailedMessage + " " + response.StatusMessage;
                }
                throw GetException<OperationFailedException>(operationFailedMessage);
            }
        }

        protected void ValidateResponse<T>(List<Response> responseList) where T : Exception, new()
        {
            if (!responseList[0].StatusCode.Equals("200"))
            {
                throw GetException<T>(responseList[0].StatusMessage);
            }
        }

        /// <summary>
        /// Throws without checking status; the message is empty when no entry has errorCode.
        /// </summary>
        protected void ValidateResponseFor<T>(List<Response> responseList,string errorCode) where T : Exception, new()
        {
           string message =  GetMessegeFromErrorCode(responseList, errorCode);
            throw GetException<T>(message);
        }

    }
}
