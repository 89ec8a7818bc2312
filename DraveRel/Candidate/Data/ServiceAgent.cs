/*
 * Base class for the data-layer service agents. It checks the list of status entries that comes
 * back in each service response and turns a failing status into a typed exception.
 * ValidateResponse is the general check: each subclass call and each Get/Post/PutValidated helper
 * routes through it. The other Validate methods are narrower variants that either map one or two
 * status codes of their own before falling back, or always throw a chosen exception type. Nothing
 * is thrown when the first entry reports success.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core;
using Core.Base;
using DraveRel.Core;
using Core.Exceptions;

namespace DraveRel.Candidate.Data
{
    public class ServiceAgent
    {
        /// <summary>
        /// Only the first entry decides the result, compared with the literal "200". The list must
        /// be non-null and hold at least one entry, or indexing it throws.
        /// </summary>
        protected bool VerifyWebResponse(List<Response> responseList)
        {
            if (!responseList[0].StatusCode.Equals("200"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Scans every entry and returns the message of the first one whose code equals errorCode,
        /// or an empty string when none matches.
        /// </summary>
        private string GetMessegeFromErrorCode(List<Response> responseList, string errorCode)
        {
            foreach (var item in responseList)
            {
                if (item.StatusCode.Equals(errorCode))
                {
                    return item.StatusMessage;
                }
            }
            return string.Empty;
        }

        private T GetInvalidRegionException<T>(object response) where T : Exception, new()
        {
            return (T)Activator.CreateInstance(typeof(T), new object[] { response });
        }

        /// <summary>
        /// Activator.CreateInstance picks the constructor that takes one string, so T must have
        /// one; the new() constraint only guarantees a parameterless constructor. If T has no such
        /// constructor, CreateInstance throws MissingMethodException instead of returning T.
        /// </summary>
        private T GetException<T>(string message) where T : Exception, new()
        {
            return (T)Activator.CreateInstance(typeof(T), new object[] { message });
        }

        protected void ValidateResponse(IList<Response> responseList)
        {
            var errorMessage = "";
            // A null or empty list passes silently, as does a list whose first entry has
            // StatusCodes.SuccessCode. Later entries are never inspected for success.
            if (responseList != null && responseList.Count > 0 && !responseList[0].StatusCode.Equals(StatusCodes.SuccessCode))
            {
                foreach (var item in responseList)
                {
                    errorMessage += " " + item.StatusMessage;
                }
                // A missing region is checked before the switch and gets the whole response list
                // rather than a message.
                if (responseList[0].StatusCode.Equals(StatusCodes.NotFoundRegion))
                {
                    throw new InvalidRegionException(responseList);
                }
                // From here the thrown exception carries only the first entry's message.
                errorMessage = responseList[0].StatusMessage;
                switch (responseList[0].StatusCode)
                {
                    case StatusCodes.NotFoundRecord:
                        throw new RecordNotFoundException(errorMessage);
                    case StatusCodes.DataConflict:
                        throw new DataConflictException(errorMessage);
                    case StatusCodes.CandidateNotEligible:
                        throw new CandidateDisabledException(errorMessage);
                    case StatusCodes.ShiftOverlapping:
                        throw new OverlappingShiftConflictException(errorMessage);
                    case StatusCodes.DuplicateHire:
                        throw new DuplicateHireException(errorMessage);
                    case StatusCodes.RemoveAccountPendingActionException:
                        throw new RemoveAccountPendingActionsException(errorMessage);
                    case StatusCodes.OverlappingShift:
                        throw new ShiftsOverlappingException(errorMessage);
                    case StatusCodes.ForgotPassInvalidUsername:
                        throw new ForgotPasswordInvalidUserException(errorMessage);
                    case StatusCodes.AlreadyHiredJob:
                        throw new AlreadyHiredForAnotherJobException(errorMessage);
                    case StatusCodes.PositionAlreadyClosedJob:
                        throw new PositionAlreadyClosedJobException(errorMessage);
                    case StatusCodes.SlotAlreadyFilledJob:
                        throw new SlotAlreadyFilledJobException(errorMessage);
                    case StatusCodes.NotSelectedCandidate:
                        throw new FailedToViewOfferException(errorMessage);
                    case StatusCodes.AccountLockedCode:
                        throw new AccountLockException(errorMessage);
                    case StatusCodes.InvalidCredentialsCode:
                        throw new InvalidCredentialsException(errorMessage);
                    default:
                        throw new OperationFailedException(errorMessage);
                }
            }
        }

        protected void ValidateResponse<T>(List<Response> responseList) where T : Exception, new()
        {
            if (!responseList[0].StatusCode.Equals(StatusCodes.SuccessCode))
            {
                throw GetException<T>(responseList[0].StatusMessage);
            }
        }

        /// <summary>
        /// Always throws, whatever the list holds. For example, with errorCode "-1" and no entry
        /// coded "-1", T is created with an empty message.
        /// </summary>
        protected void ValidateResponseFor<T>(List<Response> responseList, string errorCode) where T : Exception, new()
        {
            var errorMessage = GetMessegeFromErrorCode(responseList, errorCode);
            throw GetException<T>(errorMessage);
        }

        protected void ValidateCertificateResponse(List<Response> responseList)
        {
            var errorMessage = "";
            if (!responseList[0].StatusCode.Equals("200"))
            {
                foreach (var item in responseList)
                {
                    // Tests the first entry on every pass, so a "-522" first code throws
                    // ApplyJobException on the first pass, before any message is appended.
                    if (responseList[0].StatusCode.Equals("-522"))
                    {
                        throw GetException<ApplyJobException>(responseList[0].StatusMessage);
                    }

                    errorMessage += " " + item.StatusMessage;
                }
                // Each message is prefixed by a space, so the messages "A" and "B" give " A B".
                throw new OperationFailedException(errorMessage);
            }         
        }

        protected void ValidateResponseChangePassword(List<Response> responses)
        {
            // Checked before the general mapping, so a "401" first code never reaches the switch
            // in ValidateResponse.
            if (responses[0].StatusCode.Equals("401"))
            {
                throw new PasswordMismatchException(responses[0].StatusMessage);
            }

            ValidateResponse(responses);
        }

        /// <summary>
        /// GET, POST and PUT through a service's client, each answer's envelope checked by
        /// ValidateResponse.
        /// </summary>
        protected async Task<T> GetValidated<T>(RestClient client, Uri uri) where T : BaseResponse
        {
            var response = await client.GetAsync<T>(uri);
            ValidateResponse(response.Responses);
            return response;
        }

        protected async Task<T> PostValidated<T>(RestClient client, Uri uri, object body) where T : BaseResponse
        {
            var response = await client.PostAsync<object, T>(uri, body);
            ValidateResponse(response.Responses);
            return response;
        }

        protected async Task<T> PutValidated<T>(RestClient client, Uri uri, object body) where T : BaseResponse
        {
            var response = await client.PutAsync<object, T>(uri, body);
            ValidateResponse(response.Responses);
            return response;
        }
    }
}
