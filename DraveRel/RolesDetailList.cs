/*
 * Holds ApplicableRoles items as a list, labelled by a header name given at construction.
 */
using System.Collections.Generic;

public class RolesDetailList : List<ApplicableRoles>
{
    public string HeaderName { get; set; }

    public RolesDetailList(string name)
    {
        HeaderName = name;
    }
}
