/*
 * Pairs a group name with a Fio value for one pupil in a lesson. Both values are stored exactly as
 * given. The parameterless constructor leaves both null, so a serializer or caller must fill them
 * through the setters.
 */
using System;

[Serializable]
public class DtoStudentInLesson
{
    private string groupName;

    private Contracts.DTO.Components.Fio studentFio;

    public string GroupName
    {
        get
        {
            return this.groupName;
        }

        set
        {
            this.groupName = value;
        }
    }

    public Contracts.DTO.Components.Fio StudentFio
    {
        get
        {
            return this.studentFio;
        }

        set
        {
            this.studentFio = value;
        }
    }

    public DtoStudentInLesson()
    {
    }

    public DtoStudentInLesson(string groupName, Contracts.DTO.Components.Fio studentFio)
    {
        this.groupName = groupName;
        this.studentFio = studentFio;
    }
}
